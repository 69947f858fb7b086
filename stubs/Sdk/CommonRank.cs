// Stands in for the publisher's rank server (CommonRank, CommonPVPRank): submitted scores and archives are kept in memory and each query is answered from them.
using System;
using System.Collections.Generic;
using MiniJSON;
using USDKUtils;

/// <summary>
/// One player's place on one rank: the latest score, the one before it, and the rank it held before.
/// </summary>
public class CommonRankEntry
{
    public string uid;
    public float score;
    public float scoreExt;
    public float lastScore;
    public int oldRank = -1;
}

/// <summary>
/// A rank's best entries, highest score first.
/// </summary>
public class CommonRankData
{
    public string rankType;
    public List<CommonRankEntry> list = new List<CommonRankEntry>();
}

/// <summary>
/// The server's ranks: each rank type's entries, one per player, highest score first.
/// </summary>
public class CommonRankStore
{
    Dictionary<string, List<CommonRankEntry>> ranks = new Dictionary<string, List<CommonRankEntry>>();

    public List<CommonRankEntry> Get(string rankType)
    {
        List<CommonRankEntry> list;
        if (!ranks.TryGetValue(rankType, out list))
        {
            list = new List<CommonRankEntry>();
            ranks[rankType] = list;
        }
        return list;
    }

    public CommonRankEntry Find(string rankType, string uid)
    {
        return Get(rankType).Find(e => e.uid == uid);
    }

    /// <summary>
    /// 1-based place of an entry, or -1.
    /// </summary>
    public int RankOf(string rankType, CommonRankEntry entry)
    {
        int index = Get(rankType).IndexOf(entry);
        return index < 0 ? -1 : index + 1;
    }

    /// <summary>
    /// Stores the sign-in user's new score and re-sorts the rank.
    /// </summary>
    public CommonRankEntry Submit(string rankType, float score, float scoreExt)
    {
        List<CommonRankEntry> list = Get(rankType);
        CommonRankEntry entry = Find(rankType, UUser.UID);
        if (entry == null)
        {
            entry = new CommonRankEntry { uid = UUser.UID };
            list.Add(entry);
        }
        else
        {
            entry.oldRank = RankOf(rankType, entry);
            entry.lastScore = entry.score;
        }
        entry.score = score;
        entry.scoreExt = scoreExt;
        list.Sort((a, b) => b.score.CompareTo(a.score));
        return entry;
    }

    public Dictionary<string, object> ToJson(string rankType, CommonRankEntry e)
    {
        return new Dictionary<string, object>
        {
            { "rank_type", rankType }, { "uid", e.uid }, { "fuid", e.uid }, { "rank_num", RankOf(rankType, e) },
            { "score", e.score }, { "last_score", e.lastScore }, { "oldRank", e.oldRank }, { "name", "" }, { "img", "" },
        };
    }
}

public class CommonRank
{
    public static CommonRank Instance = new CommonRank();

    CommonRankStore store = new CommonRankStore();

    /// <summary>
    /// Answers the score and its extra score as kept, and the reply {"rank_type", "rank_num"}.
    /// </summary>
    public void SetRanks(string rankType, float score, float scoreExt, string blackExtRulesJson, Action<float, float, string> callback)
    {
        CommonRankEntry entry = store.Submit(rankType, score, scoreExt);
        callback(entry.score, entry.scoreExt, Json.Serialize(new Dictionary<string, object> { { "rank_type", rankType }, { "rank_num", store.RankOf(rankType, entry) } }));
    }

    public void GetRanks(string rankType, int limit, string blackExtRulesJson, Action<CommonRankData> callback)
    {
        List<CommonRankEntry> list = store.Get(rankType);
        CommonRankData data = new CommonRankData { rankType = rankType };
        data.list.AddRange(list.GetRange(0, Math.Min(limit, list.Count)));
        callback(data);
    }
}

/// <summary>
/// Replies in the JSON shapes documented in UCommonPVPRank.
/// </summary>
public class CommonPVPRank
{
    public static CommonPVPRank Instance = new CommonPVPRank();

    CommonRankStore store = new CommonRankStore();
    Dictionary<string, string> archives = new Dictionary<string, string>();

    /// <summary>
    /// Keeps the archive under its "rank_type" and answers it back.
    /// </summary>
    public void SetPvpArchive(string jsonData, Action<string> callback)
    {
        Dictionary<string, object> archive = (Dictionary<string, object>)Json.Deserialize(jsonData);
        archives[archive["rank_type"].ToString()] = jsonData;
        callback(jsonData);
    }

    public void GetPvpArchive(string rankType, Action<string> callback)
    {
        string archive;
        callback(archives.TryGetValue(rankType, out archive) ? archive : "");
    }

    /// <summary>
    /// Places startRank..endRank (1-based) of the rank; oldRank only when asked.
    /// </summary>
    public void GetPvpRank(string rankType, int startRank, int endRank, bool getOldRank, Action<string> callback)
    {
        List<object> rankList = new List<object>();
        List<CommonRankEntry> list = store.Get(rankType);
        for (int i = Math.Max(startRank, 1); i <= endRank && i <= list.Count; i++)
        {
            Dictionary<string, object> e = store.ToJson(rankType, list[i - 1]);
            if (!getOldRank)
                e.Remove("oldRank");
            rankList.Add(e);
        }
        callback(Json.Serialize(new Dictionary<string, object> { { "rank_type", rankType }, { "rank_list", rankList } }));
    }

    public void SetPvpRank(string rankType, float score, Action<string> callback)
    {
        CommonRankEntry entry = store.Submit(rankType, score, 0);
        Dictionary<string, object> data = new Dictionary<string, object>
        {
            { "rank_type", rankType }, { "rank_num", store.RankOf(rankType, entry) }, { "rankDownList", new List<object>() },
        };
        callback(Json.Serialize(new Dictionary<string, object> { { "code", 0 }, { "fail of succ", "succ" }, { "from", "web" }, { "data", data } }));
    }

    public void GetPvpRival(string rankType, string fuid, Action<string> callback)
    {
        CommonRankEntry rival = store.Find(rankType, fuid);
        object info = rival == null ? null : store.ToJson(rankType, rival);
        callback(Json.Serialize(new Dictionary<string, object> { { "fromFuid", UUser.UID }, { "info", info } }));
    }

    /// <summary>
    /// The players near the score (every entry of the rank) and the user's place.
    /// </summary>
    public void GetPvpUserList(string rankType, float score, Action<string> callback)
    {
        List<object> users = new List<object>();
        foreach (CommonRankEntry e in store.Get(rankType))
        {
            users.Add(new Dictionary<string, object>
            {
                { "img", "" }, { "rank_num", store.RankOf(rankType, e) }, { "uid", e.uid }, { "lastRank", e.oldRank },
                { "high_score", e.score }, { "name", "" },
            });
        }
        CommonRankEntry user = store.Find(rankType, UUser.UID);
        callback(Json.Serialize(new Dictionary<string, object>
        {
            { "user1Rank", user == null ? -1 : store.RankOf(rankType, user) }, { "code", 0 },
            { "data", new Dictionary<string, object> { { "data", users } } },
        }));
    }

    /// <summary>
    /// The server holds no battles (proxy/challenge, fight, battleOver): it answers each action with a failure code.
    /// </summary>
    public void getCommonPVPData(string action, Dictionary<string, string> param, Action<string> callback)
    {
        callback(Json.Serialize(new Dictionary<string, object> { { "actionCode", action }, { "code", -1 } }));
    }
}
