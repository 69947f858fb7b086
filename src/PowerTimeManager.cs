/*
 * Runs two once-per-second countdowns from Update. One is the refill timer, which adds a power
 * point each time refillCountdown runs out until PlayerDataManager.maxPower is reached. The other
 * is the infinite-power timer in endlessTime. While endlessTime is above zero, the refill label is
 * neither updated nor hidden, and timeText shows the infinite time instead. ClosePowerTime stops
 * both timers for good. Refilling starts only after SetStartTime or SetShowText, and both timers
 * share OnAddPower as the UI's refresh callback.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class PowerTimeManager : MonoBehaviour
{
    public static PowerTimeManager instance = null;

    private bool isClose = false;

    private bool isOpenDownTime = false;
    // 时间
    private int refillCountdown = 0;

    private Action OnAddPower = null;

    private Text showTxt = null;

    private void Awake()
    {
        // Only the first object is kept in the static field; later copies still run their own
        // Update.
        if (instance == null) instance = this;
        refillTickTime = 0;
    }

    public void ClosePowerTime()
    {
        isClose = true;
    }
    /// <summary>
    /// 设置体力恢复倒计时
    /// </summary>
    /// <param name="time">剩余秒数</param>
    public void SetStartTime(int time)
    {
        // 如果已经初始化了就不在初始化了
        if (refillCountdown == 0)
            refillCountdown = time;
        // Refilling starts even when time is 0: the first tick then drops the count to -1 and adds
        // a point at once.
        isOpenDownTime = true;
    }

    public void SetShowText(Text txt, Action onPowerAdd = null)
    {
        showTxt = txt;
        // A label alone also starts refilling, using whatever refillCountdown already holds.
        isOpenDownTime = true;
        OnAddPower = onPowerAdd;
    }

    private float refillTickTime = 0f;

    // Update is called once per frame
    void Update()
    {
        if (isClose) return;

        // The infinite timer runs before the refill check, so it counts down even while refilling
        // is off.
        CheckIsInInfinitePower();

        if (!isOpenDownTime) return;
        refillTickTime += UnityEngine.Time.deltaTime;
        if (refillTickTime < 1.0f) return;

        refillTickTime = 0f;

        int curPower = PlayerDataManager.GetGamePower();
        // At full power the countdown is not used up. Each second that power stays full, the label
        // is hidden again and OnAddPower runs again.
        if (curPower >= PlayerDataManager.maxPower)
        {
            // 关闭
            if (showTxt != null && endlessTime <= 0)
            {
                showTxt.gameObject.SetActive(false);
                if (OnAddPower != null)
                    OnAddPower();
            }
            return;
        }


        // Example: with refillCountdown 1, this tick reaches 0. It adds one point, counts it in
        // "Addtimes", saves the current ticks, then restarts at recoverTime, or stops if power is
        // now full.
        refillCountdown--;
        if (refillCountdown <= 0)
        {
            // 保存体力
            PlayerDataManager.AddGamePower(1);
            //增加补充体力次数
            int times = UPlayerUtils.GetInt("Addtimes", 0);
            UPlayerUtils.Save("Addtimes", times + 1);

            PlayerDataManager.SetUsePowerTime(DateTime.Now.Ticks.ToString());

            if (PlayerDataManager.GetGamePower() >= PlayerDataManager.maxPower)
            {
                refillCountdown = 0;
                if (showTxt != null && endlessTime <= 0) showTxt.gameObject.SetActive(false);
                isOpenDownTime = false;
            }
            else
            {
                refillCountdown = PlayerDataManager.recoverTime;
            }

            //调用UI界面体力增加
            if (OnAddPower != null && showTxt != null && endlessTime <= 0) OnAddPower();
        }

        if (showTxt != null && endlessTime <= 0)
        {
            // 展示
            int min = refillCountdown / 60;
            int secend = refillCountdown % 60;
            string secStr = secend.ToString();
            if (secStr.Length <= 1)
                secStr = "0" + secend;
            showTxt.text = min + ":" + secStr;
        }
    }

    public Text timeText = null;

    public int endlessTime = 0;

    private float infiniteTickTime = 0;

    private bool openDownTime = false;

    /// <summary>
    /// 初始化无限时间
    /// </summary>
    public void SetInfinitePower(Text txt, int allTime, Action onPowerAdd = null)
    {
        // Starting the tick at 1 makes the first Update take off a second at once.
        infiniteTickTime = 1f;
        openDownTime = true;
        timeText = txt;
        // txt must not be null, because it is activated before anything checks it.
        timeText.gameObject.SetActive(true);
        endlessTime = allTime;
        // A null callback leaves the earlier one in place.
        if (onPowerAdd != null)
            OnAddPower = onPowerAdd;
    }
    /// <summary>
    /// 新增无限时间，如果已经初始化了就可以直接加
    /// </summary>
    public void AddInfinitePower(int second)
    {
        // This only adds to endlessTime and turns the timer back on when the total is positive;
        // timeText and the callback stay as they were last set.
        endlessTime += second;
        if (endlessTime > 0)
        {
            openDownTime = true;
        }
    }
    /// <summary>
    /// 无限体力阶段
    /// </summary>
    private void CheckIsInInfinitePower()
    {
        if (!openDownTime) return;

        infiniteTickTime += UnityEngine.Time.deltaTime;
        if (infiniteTickTime < 1.0f) return;
        infiniteTickTime = 0;
        // Example: endlessTime 61 ticks to 60 and shows "1:00". At 0 the saved start time is
        // cleared, DataManager.setCount(8, 0) runs, the timer stops and OnAddPower lets the UI
        // refresh; the label is left showing "0:00".
        endlessTime--;
        // 关闭这该阶段
        if (endlessTime <= 0)
        {
            PlayerPrefManager.Instance.SavePlayerprefStringVal("InfinitePowerStarTime", string.Empty);
            DataManager.setCount(8, 0);
            openDownTime = false;
            if (OnAddPower != null) OnAddPower();
        }

        if (timeText != null)
        {
            int min = endlessTime / 60;
            int secend = endlessTime % 60;
            string secStr = secend.ToString();
            if (secStr.Length <= 1) secStr = "0" + secend;
            timeText.text = min + ":" + secStr;
        }
    }
}
