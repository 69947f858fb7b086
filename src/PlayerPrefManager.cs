/*
 * PlayerPrefKey gathers key names, and PlayerPrefManager, used through Instance, wraps
 * UPlayerUtils with default values. PlayerPrefManager also maintains two string encodings:
 * '|'-separated "id;value" pairs, and ';'-separated lists of ids. Each change reads the whole
 * string, rebuilds it and saves it back. Every id segment is parsed with int.Parse, so a malformed
 * stored string makes these methods throw.
 */
using System;
using System.Text;

/// <summary>
/// PlayerPref键值定义
/// </summary>
public class PlayerPrefKey
{
    /// <summary>
    /// The same string is used as the key prefix in PlayerDataManager.
    /// </summary>
    public const string PassLevelCnt = "PassLevelCnt";                  //通关记录次数

    public const string HaveNewChapterOpen = "HaveNewChapterOpen";      //有新的章节开启
    public const string MusicIsMuit = "MusicIsMuit";                    //音乐是否静音（mute:静音；非iskeynull值为1:静音）
    //数据相关的
    public const string Is360Login = "Is360Login";                 //针对360渠道用户的是否已首次登陆   
    public const string IsPlayOutAnim = "IsPlayOutAnim";            //是否已经播放过进门动画

    //新手引导
    public const string storyStepCount = "storyStepCount";           //引导步数标记           

    //发送需求
    public const string LevelUpWatchTimes = "LevelUpWatchTimes";         //升级看广告次数
    public const string LevelUpWatchFailTime = "LevelUpWatchFailTime";  //非UI按钮视频连续播放失败,达到一定程度后引导玩家直接UI升级
    public const string StuffWatchVideoTimes = "StuffWatchVideoTimes";
    public const string SkillLevelUpExp = "SkillLevelUpExp";
    public const string FoodDeBlockingList = "FoodDeBlockingList";
    public const string FoodNewBlockList = "FoodNewBlockList";
    public const string InfinitePowerStarTime = "InfinitePowerStarTime";               // 无限体力开始恢复的时间，后面会转成string类型的时间
    public const string IsInInfinitePowerStarTime = "IsInInfinitePowerStarTime";       // 是否处于体力无限时间阶段
    public const string RoleWatchTimes = "RoleWatchTimes";         //看广告次数

    //每天观看广告次数
    public const string DailyWatchVideoLevelUpTimes = "DailyWatchVideoLevelUpTimes";  //比较特殊 这里留id
    public const string WatchVideoLevelFailTimes = "WatchVideoLevelFailTimes";  //非UI按钮视频连续播放失败,达到一定程度后引导玩家直接UI升级
    public const string watchVideoAssontItem = "watchVideoAssontItem";  //non-ui查看广告获取的道具id和数量,多张广告是以";"分割(ID;数量)


    //限时区域
    public const string IsOpenSection = "IsOpenSection";           //是否已经开启限时区域
    public const string DailyTaskData = "DailyTaskData";            //玩家的每日任务数据
    public const string DailyTaskCollectData = "DailyTaskCollectData";   //玩家每日任务收集数据  (任务类型1)
    public const string DailyTaskBoxAward = "DailyTaskBoxAward";        //玩家每日任务宝箱奖励
    public const string DailyTaskTypeAward = "DailyTaskTypeAward";      //玩家领取最终的大奖励


    //限时条件
    public const string SpecialLevelList = "SpecialLevelList";          //特殊关卡任务列表
    public const string SpecialLevelTarget = "SpecialLevelTarget";      //特殊关卡任务目标值

    //每日5分好评
    public const string IsOpenFiveStarUI = "IsOpenFiveStarUI";      //是否开启了5分好评的UI
    public const string IsShowKeyAnim = "IsShowKeyAnim";            //每日登陆游戏出启一次

    /// <summary>
    /// Matches the literal key read and written by PlayerDataManager.IsVip and SetPlayerVip.
    /// </summary>
    public const string IsVIP = "PlayerVip";                        //是否为VIP用户
}

/// <summary>
/// PlayerPref存储规则管理器
/// 存储key：1_KeyName  玩家ID_某某功能或某某数据(按照玩家id分区保存数据)
/// 取出key：1_KeyName
/// </summary>
public class PlayerPrefManager : DortanorInstanceEasy<PlayerPrefManager>
{
    /// <summary>
    /// 复查PlayerPref整型值并进行逻辑判断
    /// </summary>
    /// <param name="key"></param>
    /// <returns></returns>
    public bool CheckPlayerprefVal(string key)
    {
        int hasVal = GetPlayerprefIntVal(key);
        // A missing key reads as 0, so only a stored 1 gives true.
        return hasVal == 1 ? true : false;
    }

    /// <summary>
    /// 保存PlayerPref整型值
    /// </summary>
    /// <param name="key"></param>
    /// <param name="val"></param>
    public void SavePlayerprefIntVal(string key, int val)
    {
        UPlayerUtils.Save(key, val);
    }

    public void SavePlayerprefStringVal(string key, string val)
    {
        UPlayerUtils.Save(key, val);
    }

    /// <summary>
    /// 获取PlayerPref整型值 若没有则返回默认值
    /// </summary>
    /// <param name="key"></param>
    /// <param name="defaultVal"></param>
    /// <returns></returns>
    public int GetPlayerprefIntVal(string key, int defaultVal = 0)
    {
        // Checks HasKey first so that the default applies only to a missing key; a stored 0 still
        // returns 0.
        if (UPlayerUtils.HasKey(key))
            return UPlayerUtils.GetInt(key);
        else
            return defaultVal;
    }

    public string GetPlayerprefStringVal(string key, string defaultVal = "")
    {
        if (UPlayerUtils.HasKey(key))
            return UPlayerUtils.GetString(key);
        else
            return defaultVal;
    }

    public void AddIntPlayerprefVal(string key, int val)
    {
        // A missing key counts as 0, so adding 3 to an absent key saves 3.
        int curVal = GetPlayerprefIntVal(key);
        int changeVal = curVal + val;
        SavePlayerprefIntVal(key, changeVal);
    }

    public int GetStringPlayerPrefVal(string key, int keyId)
    {
        string dataStr = GetPlayerprefStringVal(key);
        if (string.IsNullOrEmpty(dataStr))
            return 0;

        int count = 0;
        // Adds up the values of every pair with the id. For example, "201;1|202;1|201;2" gives 3
        // for id 201.
        string[] chapterStrand = dataStr.Split('|');
        for (int i = 0; i < chapterStrand.Length; ++i)
        {
            string[] chapterArray = chapterStrand[i].Split(';');
            int id = int.Parse(chapterArray[0]);
            if (id == keyId)
                count += int.Parse(chapterArray[1]);
        }
        return count;
    }

    public void RemoveStringPlayerPrefVal(string key, int keyId)
    {
        string dataStr = GetPlayerprefStringVal(key);
        if (string.IsNullOrEmpty(dataStr))
            return;

        // Drops every pair with the id; removing the last pair saves an empty string.
        string temp = string.Empty;
        string[] chapterStrand = dataStr.Split('|');
        for (int i = 0; i < chapterStrand.Length; ++i)
        {
            string[] chapterArray = chapterStrand[i].Split(';');
            int id = int.Parse(chapterArray[0]);
            if (id != keyId)
            {
                if (!string.IsNullOrEmpty(temp))
                    temp = temp + "|" + chapterStrand[i];
                else
                    temp = temp + chapterStrand[i];
            }
        }

        PlayerPrefManager.Instance.SavePlayerprefStringVal(key, temp);
    }
    /// <summary>
    /// 存取类似于形如 201;1|202;1  对应id+value  用来修改某个id开头的值
    /// </summary>
    /// <param name="key"></param>
    /// <param name="keyId"></param>
    /// <param name="num"></param>
    public void ChangeStringPlayerPrefVal(string key, int keyId, int num)
    {
        string dataStr = GetPlayerprefStringVal(key);

        // With nothing stored yet, a positive count is the first entry.
        if (string.IsNullOrEmpty(dataStr))
        {
            if (num > 0)
                PlayerPrefManager.Instance.SavePlayerprefStringVal(key, keyId + ";" + num);
            return;
        }

        // A count of 0 or below deletes the id's pairs instead of storing them.
        if (num <= 0)
        {
            RemoveStringPlayerPrefVal(key, keyId);
        }
        else
        {
            // Old pairs for the id are dropped and the new pair is appended at the end, so
            // "201;1|202;1" with (201, 5) becomes "202;1|201;5".
            string temp = string.Empty;
            string[] chapterStrand = dataStr.Split('|');
            for (int i = 0; i < chapterStrand.Length; ++i)
            {
                string[] chapterArray = chapterStrand[i].Split(';');
                int id = int.Parse(chapterArray[0]);
                if (id != keyId)
                {
                    if (!string.IsNullOrEmpty(temp))
                        temp = temp + "|" + chapterStrand[i];
                    else
                        temp = temp + chapterStrand[i];
                }
            }

            string addData = keyId + ";" + num;
            if (string.IsNullOrEmpty(temp))
                temp = addData;
            else
                temp = temp + "|" + addData;

            PlayerPrefManager.Instance.SavePlayerprefStringVal(key, temp);
        }

    }

    /// <summary>
    /// 数据项目中若保存的是已有类型key且转换为字符串（字典类型做法）
    /// 存取类似于形如 201;1|202;1  对应id+value  用来修改某个id开头的值
    /// </summary>
    /// <param name="key"></param>
    /// <param name="val"></param>
    public void SetStringPlayerPrefVal(string key, string val)
    {
        string dataStr = GetPlayerprefStringVal(key);

        // On an empty store, val is saved as given without being parsed.
        if (string.IsNullOrEmpty(dataStr))
        {
            PlayerPrefManager.Instance.SavePlayerprefStringVal(key, val);
        }
        else
        {
            // Otherwise val must start with a numeric id before ';', or int.Parse throws. Old
            // pairs with that id are dropped and val is appended last.
            string[] valParts = val.Split(';');
            int changeId = int.Parse(valParts[0]);
            string temp = string.Empty;
            string[] chapterStrand = dataStr.Split('|');
            for (int i = 0; i < chapterStrand.Length; ++i)
            {
                string[] chapterArray = chapterStrand[i].Split(';');
                int id = int.Parse(chapterArray[0]);
                if (id != changeId)
                {
                    if (!string.IsNullOrEmpty(temp))
                        temp = temp + "|" + chapterStrand[i];
                    else
                        temp = temp + chapterStrand[i];
                }
            }

            if (string.IsNullOrEmpty(temp))
                temp = val;
            else
                temp = temp + "|" + val;

            PlayerPrefManager.Instance.SavePlayerprefStringVal(key, temp);
        }
    }
    public void AnalysisPlayerPrefVal(string key, int val)
    {
        string str = PlayerPrefManager.Instance.GetPlayerprefStringVal(key, "");
        if (string.IsNullOrEmpty(str))
        {
            // Appends without removing duplicates, so "3" plus 5 becomes "3;5", and adding 3 again
            // becomes "3;5;3".
            PlayerPrefManager.Instance.SavePlayerprefStringVal(key, val.ToString());
        }
        else
        {
            str = str + ";" + val;
            PlayerPrefManager.Instance.SavePlayerprefStringVal(key, str);
        }
    }

    public bool CheckPlayerPrefVal(string key, int val)
    {
        string str = PlayerPrefManager.Instance.GetPlayerprefStringVal(key, "");
        if (string.IsNullOrEmpty(str))
            return false;

        // Returns true only for an exact match with one of the ids.
        string[] chapterStrand = str.Split(';');
        for (int i = 0; i < chapterStrand.Length; ++i)
        {
            int id = int.Parse(chapterStrand[i]);
            if (id == val)
                return true;
        }
        return false;
    }

    public void RemovePlayerprefVal(string key, int val)
    {
        string str = PlayerPrefManager.Instance.GetPlayerprefStringVal(key, "");
        if (string.IsNullOrEmpty(str))
            return;

        string temp = string.Empty;
        // Removes every occurrence of val, not just the first.
        string[] chapterStrand = str.Split(';');
        for (int i = 0; i < chapterStrand.Length; ++i)
        {
            int id = int.Parse(chapterStrand[i]);
            if (id != val)
            {
                if (!string.IsNullOrEmpty(temp))
                    temp = temp + ";" + chapterStrand[i];
                else
                    temp = temp + chapterStrand[i];
            }
        }

        PlayerPrefManager.Instance.SavePlayerprefStringVal(key, temp);
    }
}
