/*
 * Drives whole levels from the map through the UI, pressing buttons by scene path and advancing
 * world time with TestWorld.Wait. Play and ToMap reach a level's info panel, and Battle starts the
 * level. WinAndGoBack ends a level through the W key and returns to the map. Assertions read the
 * running level through GameUI's npc manager, then the saved counts, stars and guide step
 * afterwards. Theory rows tie each level id to the pay, limit or fail rule it is expected to
 * carry.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Playing a level from the map: cooking and serving, the result, rescue, pause, story, guide.
/// </summary>
public class LevelTests
{
    /// <summary>
    /// Map is completed by a slot number and "/Level", Stuff by a station id, and Guide by a guide
    /// object name.
    /// </summary>
    const string Map = "UIScene/Canvas/_NormalRoot/MenuUI/Map/Chapter1/Level/Slot";
    const string Stuff = "UIScene/Canvas/_NormalRoot/GameUI/LevelParent/Kitchen_1/Stuff/";
    const string Guide = "UIScene/Canvas/_NormalRoot/NoticeGuide/guideParent/";

    /// <summary>
    /// This is read from GameUI.Instance on every access, so it follows whichever level is
    /// currently running.
    /// </summary>
    static LevelNPCMgr Npcs => GameUI.Instance.npcMgr;

    static void Press(string path) => GameObject.Find(path).GetComponent<Button>().onClick.Invoke();

    static void WaitUntil(Func<bool> done)
    {
        // The wait polls in steps of 0.1 s for at most 3000 steps, which is 300 s of world time.
        // The assert afterwards turns a timeout into a failure instead of a silent pass.
        for (int i = 0; i < 3000 && !done(); i++) TestWorld.Wait(0.1f);
        Assert.True(done());
    }

    /// <summary>Starts the open level info's level and waits out the loading and the countdown.</summary>
    static void Battle()
    {
        TestWorld.Wait(2); // the gold key's first flight holds the buttons
        LevelInfoUI.Instance.OnBattleClick();
        TestWorld.Wait(9);
    }

    static void Play(int level)
    {
        // ToMap runs only when MenuUI is not open, so Play also works after a test has already
        // returned to the map.
        if (!TestWorld.IsOpen("MenuUI")) ToMap();
        LevelInfoUI.Show(level);
        Battle();
    }

    static void ToMap()
    {
        LoginUI.Instance.OnStartGameClick();
        TestWorld.Wait(1);
    }

    /// <summary>
    /// Clears both guide presses of level 1 and then wins it. The pause and story tests do this
    /// before they play later levels.
    /// </summary>
    static void WinLevel1WithTheGuideAndW()
    {
        ToMap();
        TestWorld.Tap(Map + "1/Level");
        Battle();
        Press(Guide + "10002/ClickBtn");
        TestWorld.Wait(4.5f);
        Press(Guide + "Num_1/ClickBtn");
        WinAndGoBack();
    }

    /// <summary>A win by the W shortcut, which a player build leaves to the editor; then back to the map.</summary>
    internal static void WinAndGoBack()
    {
        EngineHost.PressKey(KeyCode.W);
        TestWorld.Wait(1);
        // Outside the editor the W press opens no WinUI. IsEditor is switched on for the second
        // press only and reset at once, so later code sees a player build again.
        Assert.False(TestWorld.IsOpen("WinUI"));
        EngineHost.IsEditor = true;
        EngineHost.PressKey(KeyCode.W);
        TestWorld.Wait(1);
        EngineHost.IsEditor = false;
        Assert.True(WinUI.Instance.winTitleObj.activeSelf);
        WinUI.Instance.OnBgClick();
        TestWorld.Wait(1);
    }

    /// <summary>
    /// grillLevel sets station 10001's level and gap is the pause before the last serve. pay is the
    /// full pay for the first order and latePay the total for the other two. At level 1, a late
    /// sausage pays 14 / 2 = 7, and the combo third pays 7 × 1.2 = 8.4, counted as 8.
    /// </summary>
    [Theory]
    [InlineData(1, 4.2f, 14, 7 + 8)] // a sausage pays grill 10 + box 4; late orders pay half; the third within the combo window x1.2
    [InlineData(2, 5.5f, 18, 9 + 9)] // grill level 2 pays 14; the third after the window
    public void FirstLevelIsGuidedAndWonByServingEveryOrder(int grillLevel, float gap, int pay, int latePay)
    {
        TestWorld.Start();
        DataManager.setLevel(10001, grillLevel);
        // The edited guide row lives in the loaded tables shared by every test, so it is put back
        // at the end of this test.
        DataManagerGuide.FindGuideDataByStep(1).scaleVal = 1.5f; // the guide shows the sausages enlarged
        ToMap();
        TestWorld.Tap(Map + "1/Level");
        Battle();
        Assert.Equal(1.5f, GameObject.Find(Guide + "10002").transform.localScale.x);
        Press(Guide + "10002/ClickBtn");
        // Only the guide's copy is enlarged; the station under it keeps its normal scale.
        Assert.Equal(Vector3.one, GameObject.Find(Stuff + "10002").transform.localScale);
        TestWorld.Wait(4.5f);
        Press(Guide + "Num_1/ClickBtn"); // the guide stands the first customer's patience still: full pay
        Press(Stuff + "10002/ClickBtn");
        // The first order is being served; the test waits until the two remaining customers are
        // waiting.
        WaitUntil(() => Npcs.GetAllNpcVO().Count(n => n.state == NPCState.WAIT) == 2);
        int first = Npcs.GetGoldNum; // served with most of its patience left
        // With full pay 14, the first order must pay between 11.2 and 14.
        Assert.InRange(first, pay * 0.8, pay);
        // The 15 s wait makes the two remaining orders late, so they pay half.
        TestWorld.Wait(15);
        Press(Stuff + "10001/Num_1/ClickBtn");
        Press(Stuff + "10002/ClickBtn");
        // The gap decides whether the third serve falls inside the combo window: 4.2 s does (x1.2)
        // and 5.5 s does not.
        TestWorld.Wait(gap);
        Press(Stuff + "10001/Num_1/ClickBtn");
        WaitUntil(() => TestWorld.IsOpen("WinUI"));
        Assert.True(WinUI.Instance.winTitleObj.activeSelf);
        Assert.Equal(first + latePay, Npcs.GetGoldNum);
        WinUI.Instance.OnBgClick();
        TestWorld.Wait(1);
        // Winning records 1 star for level 1 and advances the guide step to 2. It also saves the
        // level's coins under id 201 and changes the slot's map icon.
        Assert.Equal(1, PlayerDataManager.GetPassLevelStar(DataManagerLevel.GetLevelDataByLevelId(1)));
        Assert.Equal(2, PlayerDataManager.GetGuideStep());
        Assert.Equal(first + latePay, DataManager.getCount(201));
        Assert.Equal("Btn_map_01", GameObject.Find(Map + "1/Level/LevelIcon").GetComponent<Image>().sprite.name);
        DataManagerGuide.FindGuideDataByStep(1).scaleVal = 1; // the tables stay loaded for the next test
    }

    [Fact]
    public void LevelIsLostByBurningDishes()
    {
        TestWorld.Start();
        Play(6);
        Press(Stuff + "10006/ClickBtn");
        // The two burnt batches reach level 6's StickNum limit of 2, from the theory rows below,
        // which fails the level.
        TestWorld.Wait(12); // fries take 5 s, then burn after 6 s
        Press(Stuff + "10005/Num_1/ClickBtn"); // the burnt fries to the bin
        Press(Stuff + "10006/ClickBtn");
        TestWorld.Wait(12);
        Assert.True(TestWorld.IsOpen("FailUI"));
        // After the fail screen the try-again offer appears. Declining it shows the fail title,
        // and the level keeps 0 stars.
        TestWorld.Wait(3.5f);
        Assert.True(UseItemUI.Instance.tryAgainObj.activeSelf);
        UseItemUI.Instance.OnCancleClick();
        TestWorld.Wait(1);
        Assert.True(WinUI.Instance.failTitleObj.activeSelf);
        Assert.Equal(0, PlayerDataManager.GetPassLevelStar(DataManagerLevel.GetLevelDataByLevelId(6)));
    }

    [Theory]
    [InlineData(4, 12, 6, 3)]   // customers
    [InlineData(5, 11, 70, 15)] // seconds
    public void LevelEndsAtItsLimitAndAnOwnedItemExtendsIt(int level, int item, int limit, int extra)
    {
        TestWorld.Start();
        DataManager.setCount(item, 1);
        Play(level);
        bool timed = Npcs.LevelType == elevelType.levelTime;
        // Timed levels compare the run time, rounded to whole seconds, and other levels compare
        // the customer total.
        Func<int> reached = () => timed ? (int)Math.Round(Npcs.GetGameRunTime) : Npcs.TotleNpcNum;
        WaitUntil(() => TestWorld.IsOpen("UseItemUI"));
        Assert.Equal(limit, reached());
        Assert.Equal(timed, UseItemUI.Instance.timeObj.activeSelf);
        UseItemUI.Instance.OnItemUseClick();
        TestWorld.Wait(1);
        Assert.False(TestWorld.IsOpen("UseItemUI"));
        // Using the item spends the one owned copy, and the level then runs on to the extended
        // limit.
        Assert.Equal(0, DataManager.getCount(item));
        WaitUntil(() => TestWorld.IsOpen("UseItemUI"));
        Assert.Equal(limit + extra, reached());
    }

    [Fact]
    public void PauseStopsTheClockQueuesABoosterAndQuitsToTheMap()
    {
        TestWorld.Start();
        WinLevel1WithTheGuideAndW();
        // Id 150 holds the booster bought from the pause panel's item 2002. Giving one copy lets
        // the test see it spent.
        DataManager.setCount(150, 1);
        Play(5);
        GameUI.Instance.OnPauseClick();
        TestWorld.Wait(0.5f);
        string clock = GameUI.Instance.npcNumTxt.text;
        TestWorld.Wait(5);
        // The clock text does not change over 5 s while the game is paused.
        Assert.Equal(clock, GameUI.Instance.npcNumTxt.text);
        PauseUI.Instance.OnItemClick(GameObject.Find("UIScene/Canvas/_NormalRoot/PauseUI/Bg/Items/2002"));
        PauseUI.Instance.OnContinueClick();
        TestWorld.Wait(2);
        Assert.False(TestWorld.IsOpen("PauseUI"));
        Assert.NotEqual(clock, GameUI.Instance.npcNumTxt.text);
        Assert.Equal(0, DataManager.getCount(150));
        // The booster is spent at once and leaves a queued Add_WaitTime skill for the running
        // level.
        Assert.NotNull(LevelInfoManager.Instance.GetGameSkillData(SkillType.Add_WaitTime));
        GameUI.Instance.OnPauseClick();
        PauseUI.Instance.OnExitClick();
        PowerTipsUI.Instance.OnExitClick();
        TestWorld.Wait(1);
        Assert.True(TestWorld.IsOpen("MenuUI"));
        // Quitting through PowerTipsUI spent the stamina, so the next battle opens BuyPowerUI
        // instead of starting.
        TestWorld.Tap(Map + "1/Level"); // the stamina went on the quit level
        TestWorld.Wait(2);
        LevelInfoUI.Instance.OnBattleClick();
        Assert.True(TestWorld.IsOpen("BuyPowerUI"));
    }

    [Fact]
    public void AStationUpgradedDuringALevelKeepsOneItemForItsNewLevel()
    {
        TestWorld.Start();
        Play(3);
        // 100 coins under id 201 pay for the mid-level upgrade of station 10002.
        DataManager.addCount(201, 100);
        GameUI.Instance.OnLevelUpClick();
        LevelUp.Instance.itemParentTran.Find("10002").GetComponentsInChildren<StuffIcon>()[0].OnIconLvUpClick();
        ConfirmUI.Instance.OnClickOK();
        TestWorld.Wait(1.5f);
        LevelUp.Instance.CloseUI();
        TestWorld.Wait(1);
        Assert.Equal(2, DataManagerFood.GetStuff(10002).GetStuffLv());
        // After the upgrade to level 2, the station's binding in the running level holds one item.
        Assert.Equal(1, GameUI.Instance.stuffMgr.GetStuffBindVOList().Single(b => b.stuffId == 10002).GetItemCount());
    }

    [Fact]
    public void AnAngryCustomerAfterAPayingOneInTheSameSeatShowsNoCoins()
    {
        TestWorld.Start();
        Play(4);
        WaitUntil(() => Npcs.GetAllNpcVO().Any(n => n.state == NPCState.WAIT));
        NPCVO seat = Npcs.GetAllNpcVO().First(n => n.state == NPCState.WAIT);
        // Serving this seat in full lets the next customer take the same seat. The same NPCVO
        // object then goes through ENTER and AngerLeave, which is why its ind still picks the
        // seat's gold entry.
        seat.SetNPCGetAllFood();
        WaitUntil(() => seat.state == NPCState.ENTER);          // the next customer in that seat is never served
        WaitUntil(() => seat.state == NPCState.AngerLeave);
        Assert.True(GameUI.Instance.stuffMgr.GetFoodGoldVO(seat.ind).GetGoldState());
    }

    [Fact]
    public void StoryShowsOnceAndTheWKeyWinsOnlyInTheEditor()
    {
        TestWorld.Start();
        WinLevel1WithTheGuideAndW();
        for (int run = 0; run < 2; run++)
        {
            TestWorld.Tap(Map + "2/Level");
            TestWorld.Wait(2);
            LevelInfoUI.Instance.OnBattleClick();
            TestWorld.Wait(4);
            // StoryUI appears on the first run of level 2 only, and the second run goes straight
            // to play.
            Assert.Equal(run == 0, TestWorld.IsOpen("StoryUI"));
            TestWorld.Wait(16);
            WinAndGoBack();
        }
    }

    [Theory]
    [InlineData(2, LevelLostCondition.NPCAngerNum, 3)]
    [InlineData(3, LevelLostCondition.NPCAngerLeaveNum, 2)]
    [InlineData(4, LevelLostCondition.DiscardNum, 3)]
    [InlineData(6, LevelLostCondition.StickNum, 2)]
    public void EachFailRuleFailsAtItsLimit(int level, LevelLostCondition rule, int limit)
    {
        TestWorld.Start();
        Play(level);
        // The counters are raised only once the game state reaches Enter.
        WaitUntil(() => DortanorInstanceEasy<GameStateManger>.Instance.GetGameState == GameStateType.Enter);
        for (int i = 1; i <= limit; i++)
        {
            Assert.False(Npcs.GetIsAccount);
            // Each assignment of 1 counts one more event. The level is not yet settled before the
            // limit-th assignment, and it is settled once that many have been made.
            if (rule == LevelLostCondition.NPCAngerNum) Npcs.setNpcAngerNum = 1;
            if (rule == LevelLostCondition.NPCAngerLeaveNum) Npcs.setNpcLeaveNum = 1;
            if (rule == LevelLostCondition.DiscardNum) Npcs.foodDiscardNum = 1;
            if (rule == LevelLostCondition.StickNum) Npcs.foodStickNum = 1;
            TestWorld.Wait(0.1f);
        }
        Assert.True(Npcs.GetIsAccount);
    }
}
