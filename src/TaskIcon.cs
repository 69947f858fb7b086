/*
 * Fills one daily task row from its task data and saved progress, and handles its two buttons.
 * InitIcon sets the icon, texts, fill bar and award numbers, picks between the refresh, completed
 * and claim markers, and returns whether the target is met so DailyTask can count completions.
 * OnFlushClick pays to swap an unfinished task and runs InitIcon again for the new one.
 * OnGetAwardClick saves the claim, adds the reward in the chapter's currency and calls back into
 * DailyTask.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using USDKUtils;

public class TaskIcon : MonoBehaviour
{
    public Image taskIcon = null;

    public Text taskNameTxt = null;
    public Text taskDesTxt = null;

    public Image taskSld = null;
    public Text taskPercentTxt = null;

    public Image taskAwardImg = null;
    public Text awardNumTxt = null;

    public Text diamondCnt = null;
    // 完成了
    public Transform completeTran = null;
    // 刷新
    public Transform flushTran = null;
    // 能够拿奖了
    public Transform CanGetAward = null;

    private UDataTask taskData = null;
    private Action<UDataTask> FlushFUnc = null;

    public bool InitIcon(UDataTask taskData, Action<UDataTask> OnFlushClick)
    {
        this.taskData = taskData;
        // The callback is kept so that a swapped task reuses it in OnFlushClick.
        FlushFUnc = OnFlushClick;

        LoadSpriteManager.LoadSpriteByName(taskIcon, taskData.taskIcon);

        LocalizationManager.Instance.SetTextLocalization(taskNameTxt, taskData.name);
        // taskNum fills the {0} slot in the description.
        LocalizationManager.Instance.SetTextLocalization(taskDesTxt, taskData.describe, taskData.taskNum);
        // 1.查找占比
        int savedNum = TaskDataManager.Instance.GetDailyTaskProgress(taskData.taskType);
        // Example: 2 of 5 gives a fill of 0.4 and the text "2/5".
        taskSld.fillAmount = ((float)savedNum / taskData.taskNum);
        taskPercentTxt.text = savedNum + "/" + taskData.taskNum;

        // Before completion only the refresh button shows. Once complete, the claim flag decides:
        // 1 shows the completed marker, anything else shows the claim button.
        flushTran.gameObject.SetActive(savedNum < taskData.taskNum);
        completeTran.gameObject.SetActive(savedNum >= taskData.taskNum);
        CanGetAward.gameObject.SetActive(savedNum >= taskData.taskNum);

        if (savedNum >= taskData.taskNum)
        {
            int isSavedAward = PlayerPrefManager.Instance.GetStringPlayerPrefVal("DailyTaskTypeAward", taskData.taskType);
            completeTran.gameObject.SetActive(isSavedAward == 1);
            CanGetAward.gameObject.SetActive(isSavedAward != 1);
        }

        SetChapterMoneyIcon();
        awardNumTxt.text = taskData.awardNum.ToString();
        diamondCnt.text = taskData.costDiamond.ToString();

        // A completed but unclaimed task also counts as complete.
        return savedNum >= taskData.taskNum;
    }

    // 设置金币
    private void SetChapterMoneyIcon()
    {
        // Only the reward icon follows the current chapter; the amount comes from the task's
        // awardNum.
        int chapterNum = PlayerDataManager.GetChapterNum();
        UDataChapter chapterData = DataManagerLevel.GetChapterDataById(chapterNum);
        if (chapterData == null)
        {
            Debug.LogError("查找不到数据：" + chapterNum);
            return;
        }
        int chapterMoneyId = chapterData.chapterMoney;

        UDataItem awardData = DataManagerShop.GetItemDataById(chapterMoneyId);

        LoadSpriteManager.LoadSpriteByName(taskAwardImg, awardData.icon);
    }

    public void OnFlushClick()
    {
        int savedNum = TaskDataManager.Instance.GetDailyTaskProgress(taskData.taskType);
        // Finished tasks cannot be swapped.
        if (savedNum >= taskData.taskNum)
        {
            return;
        }
        // On confirm, the saved type is replaced and this same icon redraws with the new task in
        // the same place in the row; on refusal a tip is shown.
        DataManager.dealPay(taskData, UDealPayReason.汉化组刷新, (IsConfirm) =>
        {
            if (IsConfirm)
            {
                int randomType = TaskDataManager.Instance.ChangeDailyTask(taskData.taskType);
                UDataTask cuData = DataManagerTask.FindTaskDataByType(randomType);
                InitIcon(cuData, FlushFUnc);
            }
            else
            {
                TipsUIManager.Instance.ShowTips("PayFailStr");
            }
        }, 10, 1);
    }

    public void OnGetAwardClick()
    {
        int isSavedAward = PlayerPrefManager.Instance.GetStringPlayerPrefVal("DailyTaskTypeAward", taskData.taskType);
        if (isSavedAward == 1) return;
        // 发放奖励: with no chapter to pay in, nothing is claimed.
        int chapterNum = PlayerDataManager.GetChapterNum();
        UDataChapter chapterData = DataManagerLevel.GetChapterDataById(chapterNum);
        if (chapterData == null)
        {
            Debug.LogError("查找不到数据：" + chapterNum);
            return;
        }
        // The claim is saved as "type;1" before the reward is granted, and the row switches to its
        // completed look.
        string saveAwardData = taskData.taskType + ";" + 1;
        PlayerPrefManager.Instance.SetStringPlayerPrefVal("DailyTaskTypeAward", saveAwardData);
        flushTran.gameObject.SetActive(false);
        completeTran.gameObject.SetActive(true);
        CanGetAward.gameObject.SetActive(false);

        int chapterMoneyId = chapterData.chapterMoney;
        // The reward goes to the chapter's currency item, and then DailyTask plays its coin effect
        // through the callback.
        DataManager.addCount(chapterMoneyId, taskData.awardNum);
        if (FlushFUnc != null)
        {
            FlushFUnc(taskData);
        }
    }
}
