/*
 * Runs the daily task panel. It reads the saved task types, builds or reuses one TaskIcon per
 * type, and counts finished tasks to set the chest, the two progress points and the chest label.
 * Update counts down once per second to 22:00 local time. The chest award is offered until its
 * saved flag is 1. Show opens the panel and then stores a callback that runs each time the panel
 * closes.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using USDKUtils;
using System.Collections.Generic;
using System;

public class DailyTask : UPanelBase<DailyTask>
{
    private const string C_NAME = "DailyTask";
    public Text timeTxt = null;
    public Transform boxAwardTran = null;
    public Transform getAwardTran = null;
    public Transform awardParent = null;
    public GameObject point1Obj = null;
    public GameObject point2Obj = null;
    public Text awardtxt = null;
    public Popup popAnim = null;
    public GameObject coinParticleObj = null;
    // 结束时间
    private const int endTime = 22;
    private Action OnUIBackFunc = null;
    // 最大可以出现的任务
    public const int maxTaskCnt = 3;

    private List<TaskIcon> taskIconList = new List<TaskIcon>();
    
    private int reduceTime = 0;
    private float delTime = 1.0f;

    public static void Show(Action OnUIBAck)
    {
        USingletonMono<UPanelManager>.Instance.OpenPanel(C_NAME);
        // This is set after OpenPanel returns, so Instance must exist by then; the callback is
        // only read in CLoseUI.
        Instance.OnUIBackFunc = OnUIBAck;
    }

    public override void _Awake()
    {
        specialBackFunction = OnCloseUIClick;
        transform.localPosition = new Vector3(0, 0, -200);
    }

    public override void _OnDisable()
    {
        base._OnDisable();
        specialBackFunction = null;
    }

    public override void _OnEnable()
    {
        // The countdown is set up before the icons are built; Update then ticks it.
        FlushAwardInfo();
        CreateTaskIcon();
        coinParticleObj.SetActive(false);
    }

    private void CreateTaskIcon()
    {
        string savetask = PlayerPrefManager.Instance.GetPlayerprefStringVal("DailyTaskData", "");
        // Saved form is type_type_type, e.g. "4_7_2" gives three icons. The save must hold at
        // least one number, because an empty string splits into one empty entry that int.Parse
        // cannot read.
        string[] taskArray = savetask.Split('_');
        // 完成任务的数量
        int completeNum = 0;
        for (int i = 0; i < taskArray.Length; i++)
        {
            int taskType = int.Parse(taskArray[i]);
            UDataTask taskData = DataManagerTask.FindTaskDataByType(taskType);
            TaskIcon taskIcon = null;

            // Icons are reused. A new one is loaded only when more types are saved than icons
            // exist.
            if (taskIconList.Count > i)
            {
                taskIcon = taskIconList[i];
            }
            else
            {
                // New icons are loaded from Resources, parented under awardParent and kept in
                // taskIconList so later openings reuse them.
                GameObject icon = Resources.Load("UIPrefabs/SkillIcon/TaskIcon") as GameObject;
                GameObject curIcon = Instantiate<GameObject>(icon);
                DortanorMonoUtil.ResetLocal(curIcon.transform, awardParent);
                curIcon.name = "TaskIcon";
                taskIcon = curIcon.GetComponent<TaskIcon>();
                taskIconList.Add(taskIcon);
            }

            // InitIcon returns true once saved progress reaches the task's target, whether or not
            // its reward has been taken.
            bool success = taskIcon.InitIcon(taskData, OnTaskFlushClick);
            if (success)
            {
                completeNum++;
            }
        }

        FlushAward(completeNum);
    }

    

    // 完成任务的数量
    private void FlushAward(int completeNum)
    {
        // Two finished tasks swap the closed chest for the open one. For example, completeNum 1
        // shows point1 and the closed chest, and 2 or 3 shows both points and the open chest.
        boxAwardTran.gameObject.SetActive(completeNum < 2);
        getAwardTran.gameObject.SetActive(completeNum >= 2);
        point1Obj.SetActive(completeNum >= 1);
        point2Obj.SetActive(completeNum >= 2);

        int isGet = PlayerPrefManager.Instance.GetPlayerprefIntVal("DailyTaskBoxAward");
        // Flag 0 gives "getaward" and any other value gives "getawardready"; OnGetAwardBack sets
        // the flag to 1.
        string str = isGet == 0 ? "getaward" : "getawardready";
        LocalizationManager.Instance.SetTextLocalization(awardtxt, str);
    }

    // 只有完成时候的刷新
    private void OnTaskFlushClick(UDataTask taskData)
    {
        // This is passed to each TaskIcon and called from its OnGetAwardClick after a task reward
        // is granted. It only plays the coin effect for 1.8 seconds and does not recount the chest
        // state.
        coinParticleObj.SetActive(true);
        DOVirtual.DelayedCall(1.8f, () =>
        {
            coinParticleObj.SetActive(false);
        });
    }


    private void FlushAwardInfo()
    {
        // A TimeSpan built from DateTime.Now.Ticks puts whole days into Days, so Hours, Minutes
        // and Seconds give the local time of day.
        TimeSpan nowTime = new TimeSpan(DateTime.Now.Ticks);
        int hour = nowTime.Hours;
        if (hour >= endTime)
        {
            LocalizationManager.Instance.SetTextLocalization(timeTxt, "taskaleadyend");
        }
        else
        {
            // Example: at 21:30:15, endSecond 79200 minus nowSecond 77415 leaves reduceTime 1785.
            int endSecond = endTime * 60 * 60;
            int nowSecond = (nowTime.Hours * 60 * 60) + (nowTime.Minutes * 60) + nowTime.Seconds;
            reduceTime = endSecond - nowSecond;
            // Starting delTime at 1 makes the first Update tick at once instead of a second later.
            delTime = 1f;
        }
    }

    void Update()
    {
        if (reduceTime > 0)
        {
            delTime += Time.deltaTime;
            if (delTime > 1.0f)
            {
                // delTime goes back to 0 instead of dropping by 1, so any time past a second in a
                // long frame is dropped.
                delTime = 0;
                reduceTime--;
                // Example: reduceTime 1785 ticks to 1784, which gives hour 0, minute 29 and second
                // 44, shown as "0:29:44". Hours are not padded. The last tick shows 0:00:00 and
                // then the timer stops.
                int hour = reduceTime / 3600;
                int minute = (reduceTime - (hour * 3600)) / 60;
                string minuteStr = minute.ToString();
                if (minuteStr.Length < 2) minuteStr = "0" + minute;

                int second = reduceTime - (hour * 3600) - (minute * 60);
                string secondStr = second.ToString();
                if (secondStr.Length < 2) secondStr = "0" + second;

                timeTxt.text = hour + ":" + minuteStr + ":" + secondStr;

            }
        }
    }

    public void OnGetAwardClick()
    {
        int isGet = PlayerPrefManager.Instance.GetPlayerprefIntVal("DailyTaskBoxAward");

        if (isGet == 1) return;
        int chapterNum = PlayerDataManager.GetChapterNum();
        UDataChapter chapterData = DataManagerLevel.GetChapterDataById(chapterNum);
        if (chapterData == null)
        {
            Debug.LogError("查找不到数据：" + chapterNum);
            return;
        }
        int chapterMoneyId = chapterData.chapterMoney;
        // The chest holds 100 of the chapter's coins and 50 diamonds; the award panel shows them
        // and grants them on its get button, together with the taken flag.
        string str = chapterMoneyId + "_" + 100 + ";" + 1 + "_" + 50;
        // Only this callback sets the taken flag; the costType argument is not used.
        AwardDisPlayUI.Show(str, 1, (int costType) =>
        {
            // 拿到奖励
            OnGetAwardBack();
        }, null);

    }

    private void OnGetAwardBack()
    {
        PlayerPrefManager.Instance.SavePlayerprefIntVal("DailyTaskBoxAward", 1);
        LocalizationManager.Instance.SetTextLocalization(awardtxt, "getawardready");
    }

    public void OnAwardReView()
    {
        int isGet = PlayerPrefManager.Instance.GetPlayerprefIntVal("DailyTaskBoxAward");
        if (isGet == 1) return;
        UDataChapter chapterData = DataManagerLevel.GetChapterDataById(PlayerDataManager.GetChapterNum());
        if (chapterData == null) return;
        string str = chapterData.chapterMoney + "_" + 100 + ";" + 1 + "_" + 50;
        // Shows the same chest contents with no callback, so viewing never sets the taken flag.
        AwardDisPlayUI.Show(str, 1);
    }

    public void OnCloseUIClick()
    {
        if (popAnim != null)
        {
            // With a popup, hiding and the back callback wait for Close to call CLoseUI; without
            // one they happen at once.
            popAnim.Close(false, CLoseUI);
        }
        else
        {
            CLoseUI();
        }
    }

    private void CLoseUI()
    {
        HidePanelSelf();
        // The callback from Show runs after the panel hides, on every close.
        if (OnUIBackFunc != null) OnUIBackFunc();
    }
}
