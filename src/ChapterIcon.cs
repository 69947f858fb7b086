/*
 * Fills one chapter card in the chapter list and routes its button presses. InitIconData must run
 * before any click handler, because the handlers read the chapter data and callbacks it stores. A
 * chapter counts as unlocked if its item count is at least 1 or it is chapter 1 or below;
 * otherwise it is judged by the previous chapter's stars and level progress. From that, the card
 * sets its star text, progress bar, per-star fill, lock hints, grey tint, fade and endless-level
 * entry. Clicks show a tip, pass the chapter to the list's callback, open the next-chapter award
 * display, or try to enter the endless level.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using USDKUtils;

[DortanorInspectorLabel("章节Icon项")]
public class ChapterIcon : MonoBehaviour
{
    [DortanorInspectorLabel("奖杯对象")]
    public Image cupImg = null;
    [DortanorInspectorLabel("星星父级")]
    public Transform starParent = null;
    [DortanorInspectorLabel("星星进度条")]
    public Slider starSld = null;
    [DortanorInspectorLabel("星星数量")]
    public Text starNumTxt = null;
    [DortanorInspectorLabel("章节名称")]
    public Text chapterName = null;
    [DortanorInspectorLabel("章节图片")]
    public Image chapterImg = null;
    [DortanorInspectorLabel("锁的对象")]
    public GameObject lockObj = null;
    [DortanorInspectorLabel("解锁按钮对象")]
    public GameObject btnObj = null;
    [DortanorInspectorLabel("按钮描述")]
    public Text desTxt = null;
    [DortanorInspectorLabel("解锁的描述")]
    public Text lockDesTxt = null;
    [DortanorInspectorLabel("顶部条对象")]
    public GameObject topObj = null;
    public Text endlessNameTxt = null;
    public GameObject endlessObj = null;
    public Text levelOpenTxt = null;
    public GameObject desImg1;
    public GameObject falseImg1;
    public GameObject desImg2;
    public GameObject falseImg2;

    /// <summary>
    /// These three fields are set by InitIconData and read by the click handlers.
    /// </summary>
    private UDataChapter chapterData = null;
    private Action<UDataChapter> IconBackFunc = null;
    private Action<UDataChapter> chapterAwardFunc = null;
    public void InitIconData(UDataChapter chapterData, int openId, Action<UDataChapter> BackFunc = null,
        Action<UDataChapter> awardBackFunc = null)
    {
        this.chapterData = chapterData;
        this.IconBackFunc = BackFunc;
        this.chapterAwardFunc = awardBackFunc;
        this.chapterName.text = chapterData.name;
        // The name text is shown only for chapters whose chapterOpen is false.
        chapterName.gameObject.SetActive(!chapterData.chapterOpen);
        LoadSpriteManager.LoadSpriteByName(chapterImg, chapterData.Icon, false);

        bool isUnlocked = false;
        // Owning at least one chapter item means unlocked. A chapter numbered 1 or lower is given
        // its item on first display, so it can never show as locked.
        int haveCount = DataManager.getCount(chapterData.id);
        if (haveCount >= 1)
        {
            isUnlocked = true;
        }
        else
        {
            if (chapterData.chapter <= 1)
            {
                DataManager.setCount(chapterData.id, 1);
                isUnlocked = true;
            }
        }


        int curStarNum = DortanorInstanceEasy<GameCommonLogicMgr>.Instance.CalculateChapterStarNum(chapterData.chapter);
        int totalStarNum = DortanorInstanceEasy<GameCommonLogicMgr>.Instance.CalculateChapterAllStarNum(chapterData.chapter);
        starNumTxt.text = curStarNum + "/" + totalStarNum;
        // A chapter with no stars, like the icon fill below, keeps 0.
        starSld.value = totalStarNum > 0 ? (float)curStarNum / totalStarNum : 0;

        float curStarFloat = 0;
        // Each child star image stands for an equal share of the total, e.g. 3 stars give 1/3
        // each.
        float modelFloat = 1f / starParent.childCount;
        if (totalStarNum > 0)
        {
            curStarFloat = (float)curStarNum / totalStarNum;
        }
        // Each star's fill is the overall progress minus the star's starting share, divided by one
        // share. With 3 stars and 5 of 10 earned (0.5), the raw values are 1.5, 0.5 and -0.5;
        // Image.fillAmount clamps to 0..1, giving a full star, a half star and an empty one.
        for (int i = 0; i < starParent.childCount; i++)
        {
            float val = i * modelFloat;
            Transform child = starParent.GetChild(i);
            Image img = child.GetComponent<Image>();
            float tval = curStarFloat - val;
            img.fillAmount = tval / modelFloat;
        }

        // Without the item, a chapter still shows as unlocked when the previous chapter (chapter 3
        // checks chapter 2) reaches starOpen stars and levelOpen progress. This only changes the
        // display: no item is granted, so OnIconClick still refuses.
        if (isUnlocked == false)
        {
            int curLevel = PlayerDataManager.GetChapterLevel(chapterData.chapter - 1);
            int curStar = DortanorInstanceEasy<GameCommonLogicMgr>.Instance.CalculateChapterStarNum(chapterData.chapter - 1);
            if (curStar >= chapterData.starOpen && curLevel >= chapterData.levelOpen)
            {
                isUnlocked = true;
            }
        }
        // The lock object and the unlock button are hidden in every case. The top bar shows only
        // for open, unlocked chapters; the lock text and the level text show only for open, locked
        // ones.
        lockObj.SetActive(false);
        btnObj.SetActive(false);
        topObj.SetActive(chapterData.chapterOpen && isUnlocked);
        lockDesTxt.gameObject.SetActive(!isUnlocked && chapterData.chapterOpen);
        levelOpenTxt.gameObject.SetActive(!isUnlocked && chapterData.chapterOpen);
        string desString = ULanguageManager.GetString("staropen");
        // The localized template gets the previous chapter number, the star requirement and the
        // level requirement, in that order.
        lockDesTxt.text = string.Format(desString, chapterData.chapter - 1, chapterData.starOpen, chapterData.levelOpen);
        if (!isUnlocked)
        {
            int curStar =
                DortanorInstanceEasy<GameCommonLogicMgr>.Instance.CalculateChapterStarNum(chapterData.chapter - 1);
            // Each requirement shows exactly one of two marks: the met image or the unmet image.
            desImg1.SetActive(chapterData.starOpen <= curStar);
            falseImg1.SetActive(chapterData.starOpen > curStar);
            int curLevel = PlayerDataManager.GetChapterLevel(chapterData.chapter - 1);
            desImg2.SetActive(chapterData.levelOpen <= curLevel);
            falseImg2.SetActive(chapterData.levelOpen > curLevel);
        }

        // The cup is greyed unless the next chapter's conditions are met; the chapter image is
        // greyed while this chapter is locked.
        bool isOpen = DortanorInstanceEasy<ChapterDataManager>.Instance.JudgeChapterIsOpen(chapterData);
        LoadSpriteManager.ChangeSpriteGray(cupImg, !isOpen);
        LoadSpriteManager.ChangeSpriteGray(chapterImg, !isUnlocked);

        int curChapter = DortanorInstanceEasy<ChapterDataManager>.Instance.GetChapter;
        // The current chapter's image drops to 0.785 alpha when unlocked; a zero duration applies
        // the fade at once, and time scale is ignored.
        float alphaVal = (curChapter == chapterData.chapter && isUnlocked) ? 0.785f : 1f;
        chapterImg.CrossFadeAlpha(alphaVal, 0, true);

        levelOpenTxt.text = string.Format(ULanguageManager.GetString("chapterLevelOpen"),
            chapterData.levelOpen);

        // The endless entry is hidden when the chapter has none, and shown only once progress
        // reaches its openCondition. When its config is missing, only an error is logged and the
        // entry keeps its previous state.
        int endId = DortanorInstanceEasy<ChapterDataManager>.Instance.FindChapterEndlessId(chapterData.chapter);
        if (endId <= 0)
        {
            endlessObj.SetActive(false);
        }
        else
        {
            UDataEndLessLevel endlessData = DataManagerLevel.GetEndLessData(endId);
            if (endlessData == null)
            {
                DortanorLog.Error("无尽关卡配置错误：" + endId);
            }
            else
            {
                int chapterLevel = PlayerDataManager.GetChapterLevel(chapterData.chapter);
                int openCondition = endlessData.openCondition;
                endlessObj.SetActive(chapterLevel >= openCondition);
                endlessNameTxt.text = endlessData.name;
            }
        }
    }

    public void OnIconClick()
    {
        // The card counts as locked only by item count here. The tip depends on chapterOpen: open
        // but locked chapters and chapters not yet opened get different messages.
        int haveCount = DataManager.getCount(chapterData.id);
        if (haveCount <= 0)
        {
            if (chapterData.chapterOpen)
            {
                DortanorInstanceEasy<TipsUIManager>.Instance.ShowTips("ChapterNoOpen");
            }
            else
            {
                DortanorInstanceEasy<TipsUIManager>.Instance.ShowTips("ComingSoon");
            }

            return;
        }

        if (IconBackFunc != null)
        {
            IconBackFunc(chapterData);
        }
    }
    //检测章节是否领取
    public void OnBoxAwardClick()
    {
        // Claims are tracked per chapter. The award shown is the chapter's nextChapterAward. The
        // claim callback is passed only when the next chapter's conditions are met; otherwise the
        // display is a preview and nothing is recorded.
        bool isReceive = PlayerDataManager.CheckChapterOpenAward(chapterData.chapter);
        if (isReceive)
        {
            DortanorInstanceEasy<TipsUIManager>.Instance.ShowTips("AwardGetAlready");
            return;
        }
        //显示奖励
        bool isJudgeChapterOpen = DortanorInstanceEasy<ChapterDataManager>.Instance.JudgeChapterIsOpen(chapterData);
        //领取下一章节的奖励 而不是领取当前章节的
        string strVal = chapterData.nextChapterAward;
        if (isJudgeChapterOpen)
        {
            AwardDisPlayUI.Show(strVal, 0, OnGetAwardBackFunc, null);
        }
        else
        {
            AwardDisPlayUI.Show(strVal, 0, null, null);
        }
    }

    public void OnEndlessLevelClick()
    {
        //点击启动无尽游戏
        bool isSucess = DortanorInstanceEasy<ChapterDataManager>.Instance.EnterCookGame(chapterData.chapter);
        // The page log is sent only when the endless level actually opened.
        if (isSucess)
        {
            ULogSender.SendPageLog(false, "章节界面", "关卡详情", "");
        }
    }
    //领取奖励的回调
    private void OnGetAwardBackFunc(int index)
    {
        // After the page log, the chapter is forwarded to the list's award callback; ChapterUI
        // uses that callback to record the award as claimed.
        ULogSender.SendPageLog(false, "奖励展示界面", "章节界面", "");
        if (chapterAwardFunc != null)
        {
            chapterAwardFunc(chapterData);
        }
    }
}
