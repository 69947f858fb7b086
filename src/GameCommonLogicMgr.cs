/*
 * Level helpers for the result screens. They choose the fail or win hint sprite for a level, total
 * the earned and possible chapter stars, classify the screen aspect ratio and pack item usage into
 * one integer. Win targets come from FindLevelTarget, which picks one ';'-separated entry of the
 * server level-condition string by the player's star count and falls back to a stored selection
 * for special levels. Each target entry begins with a LevelWinCondition number before the first
 * '_', which InitWinImg and FindLevelWinTarget parse.
 */
using UnityEngine;
using Dortanor;
using System.Collections.Generic;
using DG.Tweening;
using System;
using UnityEngine.UI;

public class GameCommonLogicMgr :DortanorInstanceEasy<GameCommonLogicMgr>{

    /// <summary>
    /// 初始化失败界面图片提示
    /// </summary>
    public bool InitFailImg(Image failImg,UDataLevel uLevel) {
        // The image is shown first and hidden again only for None, the one case that returns
        // false.
        failImg.gameObject.SetActive(true);
        string imgStr = string.Empty;

        LevelLostCondition lostCondition = LevelInfoManager.Instance.FindLevelFailCondition(uLevel);


        switch (lostCondition) {
            case LevelLostCondition.None:
            failImg.gameObject.SetActive(false);
                return false;
            case LevelLostCondition.DiscardNum:
                imgStr = "npc_throw";
                break;
            case LevelLostCondition.NPCAngerLeaveNum:
                imgStr = "npc_leave";
                break;
            case LevelLostCondition.NPCAngerNum:
                imgStr = "npc_angry";
                break;
            case LevelLostCondition.StickNum:
                imgStr = "npc_paste";
                break;
            // An unrecognised condition is logged, but the method still goes on to the sprite load
            // and returns true.
            default:
                DortanorLog.Error(new object[] { "关卡失败类型错误：" });
                break;
        }

        LoadSpriteManager.LoadSpriteByName(failImg, imgStr,false);


        return true;

    }

    /// <summary>
    /// 初始化成功界面图片提示
    /// </summary>
    public LevelWinCondition InitWinImg(Image winImg,UDataLevel uLevel) {
        string winCOndition = FindLevelTarget(uLevel);
        // Only the part before the first '_' is used, so an entry of "2_50" gives condition 2.
        // GoldNum and FavorNum get their own sprites, and every other condition shows the order
        // sprite. int.Parse throws if that part is not a number.
        string[] winStr = winCOndition.Split('_');
        int i = int.Parse(winStr[0]);
        LevelWinCondition winC =(LevelWinCondition) i;
        string imgStr = string.Empty;
        if (winC == LevelWinCondition.GoldNum) {
            imgStr = "Img_coin";
        } else if(winC ==LevelWinCondition.FavorNum){
            imgStr = "leveltarget_praise";
        }else {
            imgStr = "leveltarget_order";
        }

    LoadSpriteManager.LoadSpriteByName(winImg, imgStr,false);

        return winC;
    }

    /// <summary>
    /// 初始化成功界面图片提示
    /// </summary>
    public void SetSpecialLevelWinImg(Image winImg, string winCOndition) {
        // Uses the same mapping as InitWinImg, but the target string comes from the caller instead
        // of FindLevelTarget, and nothing is returned.
        string[] winStr = winCOndition.Split('_');
        int i = int.Parse(winStr[0]);
        LevelWinCondition winC = (LevelWinCondition)i;
        string imgStr = string.Empty;
        if (winC == LevelWinCondition.GoldNum) {
            imgStr = "Img_coin";
        } else if (winC == LevelWinCondition.FavorNum) {
            imgStr = "leveltarget_praise";
        } else {
            imgStr = "leveltarget_order";
        }

        LoadSpriteManager.LoadSpriteByName(winImg, imgStr, false);
    }

    /// <summary>
    /// 计算章节所得星的数量
    /// </summary>
    public int CalculateChapterStarNum(int chapterId) {
        List<UDataLevel> allLevelList = DataManagerLevel.FindAllChapterLevel(chapterId);
        // A chapter with no level data scores 0. Special levels are skipped, so only regular
        // levels add their earned stars.
        if (allLevelList == null || allLevelList.Count <= 0) return 0;
        int starCnt =0;
        int len = allLevelList.Count;
        for (int i = 0; i < len; i++) {
            UDataLevel uLevel = allLevelList[i];
            if (uLevel.specialLevel) continue;
            starCnt += PlayerDataManager.GetPassLevelStar(uLevel);
        }

        return starCnt;
    }

    /// <summary>
    /// 计算章节星的详细数
    /// </summary>
    /// <param name="chapterId"></param>
    /// <returns></returns>
    public int CalculateChapterAllStarNum(int chapterId) {
        List<UDataLevel> allLevelList = DataManagerLevel.FindAllChapterLevel(chapterId);
        int starCnt = 0;
        int len = allLevelList.Count;
        for (int i = 0; i < len; i++) {
            UDataLevel uLevel = allLevelList[i];
            if (uLevel.specialLevel) continue;
            // Every regular level counts as three possible stars, so a chapter of 10 levels with 2
            // special ones gives 24.
            starCnt += 3;
        }

        return starCnt;
    }

    /// <summary>
    /// 计算屏幕类型
    /// </summary>
    /// <returns></returns>
    public SceneRate GetSceneRate() {
        float curRate = (float)Screen.width / Screen.height;
        // Width over height must fall within 0.01 of 2 or of 4/3. 2160x1080 gives 2.0 and Scene21,
        // 1024x768 gives 1.333 and Scene43, and 1920x1080 gives 1.778 and Normal.
        if (Mathf.Abs(curRate - 2f) <= 0.01f) {
            return SceneRate.Scene21;
        } else if (Mathf.Abs(curRate - 4f/3f) <= 0.01f) {
            return SceneRate.Scene43;
        }

        return SceneRate.Normal;
    }

    /// <summary>
    /// 计算一关道具使用的总数
    /// </summary>
    public int CalculateGameItemUseCnt(Dictionary<int,int> itemUseDic) {
        if (itemUseDic == null || itemUseDic.Count <= 0) return 0;
        string headerStr = string.Empty;
        string subStr;
        int useCnt;
        // Each entry becomes its id followed by its count padded to at least two digits, joined in
        // the dictionary's key order. For example, {5:3, 12:10} gives "503" + "1210", which parses
        // to 5031210.
        foreach(int itemId in itemUseDic.Keys) {
            subStr = itemId.ToString();
            useCnt = itemUseDic[itemId];
            if (useCnt.ToString().Length < 2) {
                subStr = subStr + "0" + useCnt;
            }else {
                subStr = subStr + useCnt;
            }

            headerStr += subStr;
        }

        try {
            return int.Parse(headerStr);

        } catch(Exception e) {
            return 0;

        }

    }

    public string FindLevelTarget(UDataLevel leveldata) {
        int starVal = PlayerDataManager.GetPassLevelStar(leveldata);
       
        string tarStr = ServerDataManager.instance.GetServerLevelData(leveldata, eServerDataType.levelCondition);
        // The star count picks the entry, so with "a;b;c" and 1 star the result is "b".
        string[] allTar = tarStr.Split(';');

        // Once stars reach the entry count there is no entry at that index. The index then comes
        // from the stored "SpecialLevelList" value for this level, applied to the same condition
        // string fetched again.
        if (starVal >= allTar.Length) {
            //特殊关卡
            int selTarIndex = DortanorInstanceEasy<PlayerPrefManager>.Instance.GetStringPlayerPrefVal("SpecialLevelList", leveldata.level);
            string tarNumStr = ServerDataManager.instance.GetServerLevelData(leveldata, eServerDataType.levelCondition);
            string[] allTarNum = tarNumStr.Split(';');
            return allTarNum[selTarIndex];
        }else
        return allTar[starVal];

    }

    public LevelWinCondition FindLevelWinTarget(UDataLevel leveldata) {
        int starVal = PlayerDataManager.GetPassLevelStar(leveldata);
        // Here special levels are recognised by a fixed 3 stars rather than by the entry count.
        // Either branch returns the number before the first '_' of the chosen entry.
        if (starVal >= 3) {
            //特殊关卡
            int selTarIndex = DortanorInstanceEasy<PlayerPrefManager>.Instance.GetStringPlayerPrefVal("SpecialLevelList", leveldata.level);
            string tarNumStr = ServerDataManager.instance.GetServerLevelData(leveldata, eServerDataType.levelCondition);
            string[] allTarNum = tarNumStr.Split(';');
            string[] resultStr = allTarNum[selTarIndex].Split('_');
            int winCond = int.Parse(resultStr[0]);
            return (LevelWinCondition)winCond;
        } else {
            string winCOndition = FindLevelTarget(leveldata);
            string[] winStr = winCOndition.Split('_');
            return (LevelWinCondition)int.Parse(winStr[0]);
        }
    }

}
