/*
 * Walks through the screens reached from the map, mostly starting from a fresh save opened by
 * OpenMap. Buttons are clicked directly or tapped by scene path, world time is advanced with
 * TestWorld.Wait, and results are read back from saved counts by id and from panel texts. The ids
 * used throughout are 1 for diamonds, 201 for coins, 4 for endless tickets and 150 for the
 * booster. A few tests start a second OpenMap with emptySave false to check that a result survives
 * a reload.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The map's progress screens: upgrades, shop, stamina, daily tasks, book, chests, gates, chapters,
/// endless mode, rating, the currency dialog and the optional guide.
/// </summary>
public class MapTests
{
    const string Root = "UIScene/Canvas/_NormalRoot/";
    const string Map = Root + "MenuUI/Map/Chapter1/Level/";
    static PlayerPrefManager Prefs => PlayerPrefManager.Instance;
    static UDataStuff Grill => DataManagerFood.GetStuff(10001);
    static UDataLevel Level(int level) => DataManagerLevel.GetLevelDataByLevelId(level);
    /// <summary>
    /// This is the first StuffIcon under the i-th child of the upgrade list, so the index follows
    /// the order of the open station tab.
    /// </summary>
    static StuffIcon Card(int i) => LevelUp.Instance.itemParentTran.GetChild(i).GetComponentsInChildren<StuffIcon>()[0];
    static ShopIcon[] Goods() => ShopUI.Instance.iconParentTran.GetComponentsInChildren<ShopIcon>();
    /// <summary>
    /// Joins a data row's current and next value as "current&gt;next", for example "10&gt;14" for
    /// the grill's gold at level 1.
    /// </summary>
    static string Nums(Transform data) => data.Find("starNum").GetComponent<Text>().text + ">" + data.Find("endNum").GetComponent<Text>().text;
    /// <summary>
    /// This is the last Text under the tip root, which the tests read as the most recent tip.
    /// </summary>
    static string LastTip() => GameObject.Find("UIScene/Canvas/_TipRoot").transform.GetComponentsInChildren<Text>().Last().text;

    /// <summary>A new game on the map, with the levels up to passed won with 3 stars (as the SDK's level opening does).</summary>
    internal static void OpenMap(int passed = 0, bool emptySave = true)
    {
        TestWorld.Start(emptySave);
        // Passing passed > 0 opens levels up to that number before the map is shown. emptySave
        // false keeps the previous save instead.
        if (passed > 0) UDataSupport.Instance.OpenLevel(passed);
        LoginUI.Instance.OnStartGameClick();
        TestWorld.Wait(1.5f);
    }

    static void PlayLevel(int slot)
    {
        // Stamina is topped up to 5 first, so the battle click starts the level instead of opening
        // BuyPowerUI.
        PlayerDataManager.SetGamePower(5);
        TestWorld.Tap(Map + "Slot" + slot + "/Level");
        TestWorld.Wait(1);
        LevelInfoUI.Instance.OnBattleClick();
        TestWorld.Wait(8);
    }

    [Fact]
    public void StationUpgradePaysCoinsThenOffersDiamondsThenTheShop()
    {
        OpenMap();
        MenuUI.Instance.OnLevelUpClick(1);
        // Before level 1 is passed the upgrade screen does not open and shows this tip. Marking
        // level 1 passed and giving 60 coins then opens it with the 10001 and 10003 tabs.
        Assert.Equal("Opens after level 1", LastTip());
        PlayerDataManager.AddChapterLevel(1, 1);
        DataManager.addCount(201, 60);
        MenuUI.Instance.OnLevelUpClick(1);
        Assert.Equal(new[] { "10001", "10003" }, LevelUp.Instance.titleParent.Cast<Transform>().Select(t => t.name));
        Card(0).OnIconLvUpClick();
        ConfirmUI.Instance.OnClickOK();
        TestWorld.Wait(1.5f);
        Assert.Equal(2, Grill.GetStuffLv());
        // The upgrade cost 50 coins: 60 - 50 leaves 10.
        Assert.Equal(10, DataManager.getCount(201));
        Assert.Equal("Lv.2 Grill", Card(0).title.text);
        Assert.Equal(1, PlayerDataManager.GetStuffNum(Grill));
        // With 10 coins the next upgrade goes to UpGradeUI. Its button opens the shop, and the
        // grill stays at level 2.
        Card(0).OnIconLvUpClick();
        UpGradeUI.Instance.OnUpGradeClick();
        TestWorld.Wait(0.5f);
        Assert.True(TestWorld.IsOpen("ShopUI"));
        Assert.Equal(2, Grill.GetStuffLv());

        TestWorld.Tap(Root + "LevelUp/titleParent/10003/TitleButton");
        // Names are sorted because only the set of stations under the 10003 tab is checked, not
        // their order.
        Assert.Equal(new[] { "10003", "10004" }, LevelUp.Instance.itemParentTran.Cast<Transform>().Select(t => t.name).OrderBy(n => n));
    }

    [Fact]
    public void UpgradePriceAndEffectFollowTheLevelToTheMaxAndVideosCountADailyLimit()
    {
        OpenMap();
        PlayerDataManager.AddChapterLevel(1, 5);
        DataManager.setCount(1, 15);
        MenuUI.Instance.OnLevelUpClick(1);
        // At level 1 the grill pays 10 gold, going to 14, and takes 4 s, going to 3.
        Assert.Equal(" 50 10>14 4>3", Card(0).payConfig.m_labelPay.text + " " + Nums(Card(0).data1Gold) + " " + Nums(Card(0).data1Time));
        for (int level = 2; level <= 3; level++)
        {
            // With no coins, each upgrade goes through UpGradeUI and is paid in diamonds. The 15
            // diamonds given above are all spent.
            Card(0).OnIconLvUpClick();              // no coins: diamonds pay 50/10, then 100/10
            UpGradeUI.Instance.OnUpGradeClick();
            TestWorld.Wait(1.5f);
            Assert.Equal(level, Grill.GetStuffLv());
        }
        Assert.Equal(0, DataManager.getCount(1));
        Assert.True(Card(0).maxLvTran.gameObject.activeSelf);
        // At the max level the gold reads 18, continuing the sequence 10 at level 1 and 14 at
        // level 2.
        Assert.Equal("18", Card(0).data2Gold.Find("starNum").GetComponent<Text>().text);
        Card(0).OnIconLvUpClick();
        // SetStuffLv at the max level leaves the grill at 3, and the click above opened no
        // UpGradeUI.
        Grill.SetStuffLv();
        Assert.False(TestWorld.IsOpen("UpGradeUI"));
        Assert.Equal(3, Grill.GetStuffLv());

        for (int i = 0; i < 3; i++)
        {
            Card(1).OnWatchVideoLevelUp();
            TestWorld.Wait(1.5f);
        }
        // Three videos on station 10002 raise it from 1 to 3.
        Assert.Equal(3, DataManager.getLevel(10002));  // 1 video to level 2, then 2 to level 3
        TestWorld.Tap(Root + "LevelUp/titleParent/10003/TitleButton");
        // Card 0 under the 10003 tab has watched no video of its own, yet its video button is
        // hidden and gold payment shown. The limit of 3 a day therefore counts across all
        // stations.
        Assert.False(Card(0).watchVideoBtn.activeSelf);  // 3 a day
        Assert.True(Card(0).goldTran.gameObject.activeSelf);
    }

    [Fact]
    public void ShopListsItsTabsGrantsWhatDiamondsBuyAndTurnsPages()
    {
        OpenMap();
        DataManager.setCount(1, 100);
        MenuUI.Instance.OnGoldBuyClick();
        // The gold tab lists three goods at these prices, and the item tab lists eight.
        Assert.Equal(new[] { "¥6", "¥30", "¥12" }, Goods().Select(g => g.priceTxt.text));
        ShopUI.Instance.OnItemClick();
        Assert.Equal(8, Goods().Length);
        Goods()[0].OnBuyGoldClick();
        ConfirmUI.Instance.OnClickOK();
        // The first item costs 20 diamonds: 100 becomes 80, and one booster is now owned under id
        // 150.
        Assert.Equal(1, DataManager.getCount(150));
        Assert.Equal(80, DataManager.getCount(1));
        Assert.Equal("Owned: 1", Goods()[0].itemNumTxt.text);
        Goods()[0].OnShopIconClick();
        Assert.Equal("Patience booster", ItemDescribeUI.Instance.itemNameTxt.text);

        var scroll = ShopUI.Instance.iconParentTran.parent.GetComponent<ScrollRect>();
        ShopUI.Instance.OnRightClick();
        TestWorld.Wait(0.6f);
        // The right arrow moves the list to its end, 1. A drag from x 0 to x 300 brings it back to
        // the start, 0.
        Assert.Equal(1f, scroll.horizontalNormalizedPosition);
        var swipe = scroll.GetComponent<SlideShopPage>();
        swipe.OnBeginDrag(new PointerEventData { position = new Vector2(0, 0) });
        swipe.OnEndDrag(new PointerEventData { position = new Vector2(300, 0) });
        TestWorld.Wait(0.6f);
        Assert.Equal(0f, scroll.horizontalNormalizedPosition);
    }

    [Fact]
    public void ARefusedPurchaseLeavesEveryCountAsItWas()
    {
        OpenMap();
        DataManager.setCount(1, 5);
        PlayerDataManager.SetGamePower(5);
        // The counts for diamonds, stamina-related ids, tickets, booster and coins are taken
        // before every refused purchase and compared after all of them.
        int[] ids = { 1, 3, 4, 8, 10, 150, 201 };
        var before = ids.Select(id => DataManager.getCount(id)).ToArray();
        MenuUI.Instance.OnGoldBuyClick();
        Goods()[0].OnBuyGoldClick();            // diamonds for real money: unpaid
        Goods()[2].OnBuyGoldClick();            // No-Ads VIP: unpaid
        ShopUI.Instance.OnItemClick();
        Goods()[0].OnBuyGoldClick();            // 20 diamonds, 5 owned
        ConfirmUI.Instance.OnClickOK();
        ShopUI.Instance.OnPowerClick();
        Goods()[1].OnBuyGoldClick();            // declined in the dialog
        ConfirmUI.Instance.OnCloseX();
        TestWorld.Wait(0.5f);
        Goods()[0].OnBuyGoldClick();            // stamina is full
        Assert.Equal("Your stamina is full.", LastTip());
        Assert.Equal(before, ids.Select(id => DataManager.getCount(id)));
        Assert.False(PlayerDataManager.IsVip() || GMGSDK.isVIP);
        // The infinite-stamina start time stays empty, so no timed stamina was granted either.
        Assert.Equal("", Prefs.GetPlayerprefStringVal("InfinitePowerStarTime"));
    }

    [Fact]
    public void StaminaCountsDownRegainsAndIsBoughtUpToFive()
    {
        OpenMap();
        MenuUI menu = MenuUI.Instance;
        // A new save starts with 1 of 5 stamina and a 15:00 countdown. Waiting 900 s regains one
        // point.
        Assert.Equal("1/5 15:00", menu.powerTxt.text + " " + menu.downTimeTxt.text);
        TestWorld.Wait(900);
        Assert.Equal("2/5", menu.powerTxt.text);
        DataManager.setCount(1, 10);
        menu.OnBuyPowerClick();
        BuyPowerUI.Instance.BuyPowerClick();
        ConfirmUI.Instance.OnClickOK();
        // Buying stamina cost all 10 diamonds and raised it from 2 to 3. The video then raised it
        // to 4.
        Assert.Equal(0, DataManager.getCount(1));
        menu.OnBuyPowerClick();
        BuyPowerUI.Instance.WatchVideo();
        Assert.Equal("4/5", menu.powerTxt.text);
        PlayerDataManager.SetGamePower(5);
        TestWorld.Wait(2.5f);
        menu.OnBuyPowerClick();
        Assert.Equal("Your stamina is full.", LastTip());
        // At full stamina the buy button only shows the tip and opens no BuyPowerUI.
        Assert.False(TestWorld.IsOpen("BuyPowerUI"));
    }

    [Fact]
    public void DailyTasksFillFromPlayPayOnceSwapForDiamondsAndOpenTheChestAtTwo()
    {
        OpenMap();
        // The day's tasks are stored as three type ids joined by '_'. The first two are completed
        // by adding each one's full taskNum.
        int[] types = Prefs.GetPlayerprefStringVal("DailyTaskData").Split('_').Select(int.Parse).ToArray();
        foreach (int type in types.Take(2))
            TaskDataManager.Instance.AddDailyTaskData((TaskType)type, DataManagerTask.FindTaskDataByType(type).taskNum);
        MenuUI.Instance.OnDailyTaskClick();
        var icons = DailyTask.Instance.awardParent.GetComponentsInChildren<TaskIcon>();
        Assert.Equal(3, icons.Length);
        Assert.True(DailyTask.Instance.getAwardTran.gameObject.activeSelf);
        icons[0].OnGetAwardClick();
        // The second click on the same task pays nothing more, so the coins equal the first task's
        // awardNum exactly once.
        icons[0].OnGetAwardClick();
        Assert.Equal(DataManagerTask.FindTaskDataByType(types[0]).awardNum, DataManager.getCount(201));

        DataManager.setCount(1, 5);
        // Swapping the third task cost all 5 diamonds, and its old type is no longer in the stored
        // list.
        icons[2].OnFlushClick();
        ConfirmUI.Instance.OnClickOK();
        Assert.Equal(0, DataManager.getCount(1));
        Assert.DoesNotContain(types[2].ToString(), Prefs.GetPlayerprefStringVal("DailyTaskData").Split('_'));

        int coins = DataManager.getCount(201);
        // The chest shows 100 coins and 50 diamonds. Closing the display grants nothing, and only
        // its get button pays. A third click after the chest is taken adds nothing, so coins rise
        // by 100 in total and diamonds end at 50.
        DailyTask.Instance.OnGetAwardClick();                   // shows what it gives, and gives it on get alone
        Assert.Equal(new[] { "100", "50" }, AwardDisPlayUI.Instance.iconParent.GetComponentsInChildren<ItemIcon>().Select(i => i.numTxt.text));
        AwardDisPlayUI.Instance.OnCloseUI();
        TestWorld.Wait(1);
        Assert.Equal(coins, DataManager.getCount(201));
        DailyTask.Instance.OnGetAwardClick();
        AwardDisPlayUI.Instance.OnGetAwardClick();
        DailyTask.Instance.OnGetAwardClick();
        Assert.Equal(50, DataManager.getCount(1));
        Assert.Equal(coins + 100, DataManager.getCount(201));
    }

    [Fact]
    public void TheDailyRollAndSwapDrawDistinctTypes()
    {
        TestWorld.Start();
        for (int seed = 0; seed < 40; seed++)
        {
            // Each of the 40 seeds gives a different roll. Every roll must hold three distinct
            // types within 1..9. Swapping the middle type must return one not already listed and
            // keep the three distinct.
            Random.InitState(seed);
            TaskDataManager.Instance.RandomTaskData();
            var types = Prefs.GetPlayerprefStringVal("DailyTaskData").Split('_').Select(int.Parse).ToList();
            Assert.Equal(3, types.Distinct().Count());
            Assert.All(types, t => Assert.InRange(t, 1, 9));
            Assert.DoesNotContain(TaskDataManager.Instance.ChangeDailyTask(types[1]), types);
            Assert.Equal(3, Prefs.GetPlayerprefStringVal("DailyTaskData").Split('_').Distinct().Count());
        }
    }

    [Fact]
    public void RecipeBookRevealsANewFoodOnceAndTellsWhereLockedOnesOpen()
    {
        OpenMap();
        // A newly unlocked food is first shown with the book_unlock sprite and revealed after 2 s.
        // The right page names the level that opens the next locked food.
        StuffDataManager.Instance.CheckHaveNewFoodDeLock(Level(1));
        MenuUI.Instance.EnterAtlasUI();
        BookUI book = BookUI.Instance;
        Assert.Equal("book_unlock", book.leftFoodIcon.sprite.name);
        TestWorld.Wait(2);
        Assert.Equal("food_sausage", book.leftFoodIcon.sprite.name);
        Assert.Equal("A juicy sausage straight from the grill.", book.leftFoodDesTxt.text);
        Assert.Equal("Opens at level 2", book.rightLevelOpenTxt.text);
        book.OnRightChangeClick();
        TestWorld.Wait(1);
        // Turning the page shows the fries on page 3, locked until level 4.
        Assert.Equal("French fries 3 Opens at level 4", book.leftFoodNameTxt.text + " " + book.leftPageNum.text + " " + book.leftlevelOpenTxt.text);

        OpenMap(emptySave: false);
        MenuUI.Instance.EnterAtlasUI();
        // After a reload the sausage shows at once, so the reveal plays only once.
        Assert.Equal("food_sausage", BookUI.Instance.leftFoodIcon.sprite.name);
    }

    [Fact]
    public void AChestOpensAtItsStarsAndGrantsOnce()
    {
        OpenMap(1);
        TestWorld.Tap(Root + "MenuUI/Boxes/Box1");
        // Box 1 needs 4 stars. Level 1 alone gives 3, so the get button is hidden. With level 2
        // opened there are 6, and the box pays 10 diamonds and 100 coins.
        Assert.False(AwardDisPlayUI.Instance.getAwardObj.activeSelf);   // 3 stars of 4
        UDataSupport.Instance.OpenLevel(2);
        TestWorld.Tap(Root + "MenuUI/Boxes/Box1");
        AwardDisPlayUI.Instance.OnGetAwardClick();
        TestWorld.Wait(3);
        TestWorld.Tap(Root + "MenuUI/Boxes/Box1");
        // A second tap only tips that the chest was taken, and the counts stay at one payout.
        Assert.Equal("Already taken.", LastTip());
        Assert.Equal(10, DataManager.getCount(1));
        Assert.Equal(100, DataManager.getCount(201));
        Assert.Equal("Img_map_open", GameObject.Find(Root + "MenuUI/Boxes/Box1").GetComponent<Image>().sprite.name);
        TestWorld.Tap(Root + "MenuUI/Boxes/Box2");
        // Box 2 needs 8 stars, and the 6 earned so far are not enough.
        Assert.False(AwardDisPlayUI.Instance.getAwardObj.activeSelf);   // 6 stars of 8
    }

    [Fact]
    public void AGateOpensWithEnoughKeysElseFindsTheLevelShortOfStars()
    {
        OpenMap(1);
        TestWorld.Tap(Map + "Slot4/Level");
        // With one level passed the gate shows 1 of the 2 gold keys needed. Its find button leads
        // to level 2.
        Assert.Equal("Gold keys: 1/2", DeLockUI.Instance.keyNumTxt.text);
        Assert.True(DeLockUI.Instance.findBtn.activeSelf);
        DeLockUI.Instance.FindLevel();
        TestWorld.Wait(1.5f);
        Assert.Equal("Level 2", LevelInfoUI.Instance.levelTxt.text);

        UDataSupport.Instance.OpenLevel(3);
        OpenMap(emptySave: false);
        Assert.Null(GameObject.Find(Map + "Slot5"));
        TestWorld.Tap(Map + "Slot4/Level");
        DeLockUI.Instance.OnDeLockClick();
        TestWorld.Wait(1);
        // With level 3 opened the gate unlocks: IsOpenSection becomes 4 and slot 5 appears on the
        // map.
        Assert.Equal(4, Prefs.GetPlayerprefIntVal("IsOpenSection"));
        Assert.NotNull(GameObject.Find(Map + "Slot5"));
        TestWorld.Tap(Map + "Slot1/Level");
        // Tapping slot 1 now brings up FindLevelUI, whose button leads to level 4.
        FindLevelUI.Instance.FindLevelClick();
        TestWorld.Wait(1);
        Assert.Equal("Level 4", LevelInfoUI.Instance.levelTxt.text);
    }

    [Fact]
    public void TheNextChapterNeedsItsStarsAndLevelAndTheLastIsComingSoon()
    {
        TestWorld.Start();
        ChapterDataManager.Instance.SetChapter = 1;
        PlayerDataManager.AddChapterLevel(1, 5);
        Level(1).SetPassLevelStar(3);
        Level(2).SetPassLevelStar(3);
        // The next chapter needs 6 stars and level 6. Here 6 stars at level 5 fail, and after a
        // restart 5 stars at level 6 fail. 6 stars at level 6 pass, recording chapter 2 at level
        // 6.
        Assert.False(ChapterDataManager.Instance.CheckIsOpenNextChapter());    // 6 stars, level 5
        TestWorld.Start();
        ChapterDataManager.Instance.SetChapter = 1;
        PlayerDataManager.AddChapterLevel(1, 6);
        Level(1).SetPassLevelStar(3);
        Level(2).SetPassLevelStar(2);
        Assert.False(ChapterDataManager.Instance.CheckIsOpenNextChapter());    // 5 stars, level 6
        Level(2).SetPassLevelStar(3);
        Assert.True(ChapterDataManager.Instance.CheckIsOpenNextChapter());
        Assert.Equal(2, PlayerDataManager.GetChapterNum());
        Assert.Equal(6, PlayerDataManager.GetChapterLevel(2));

        LoginUI.Instance.OnStartGameClick();
        TestWorld.Wait(1.5f);
        // After chapter 2 opens, the map starts on chapter 1, and EnterNextChapter switches to
        // chapter 2.
        Assert.Equal("Sunny Street", MenuUI.Instance.chapterNameTxt.text);
        MenuUI.Instance.EnterNextChapter();
        Assert.NotNull(GameObject.Find(Root + "MenuUI/Map/Chapter2"));
        Assert.Equal("Harbour Market", MenuUI.Instance.chapterNameTxt.text);
        UDataSupport.Instance.OpenLevel(8);
        MenuUI.Instance.EnterNextChapter();
        // Opening chapter 2's levels up to 8 and moving on again only shows the coming-soon tip,
        // since no further chapter follows.
        Assert.Equal("Coming soon", LastTip());
    }

    [Fact]
    public void EndlessNeedsProgressBuysATicketAndRewardsItsScoreUpToTheCap()
    {
        OpenMap();
        MenuUI.Instance.OnCookGameClick();
        Assert.Equal("Opens after level 3", LastTip());
        PlayerDataManager.AddChapterLevel(1, 3);
        PlayerDataManager.SetGamePower(0);
        // Endless opens after level 3. Entry 100 is the key whose best score GetEndLessScore(100)
        // reads below.
        PlayerDataManager.AddEndLessChallengeTime(100, 3);
        DataManager.setCount(4, 1);
        MenuUI.Instance.OnCookGameClick();
        TestWorld.Wait(1);
        // With no stamina the battle opens BuyPowerUI and the one ticket under id 4 is not spent.
        LevelInfoUI.Instance.OnBattleClick();                   // no stamina: the ticket stays
        Assert.True(TestWorld.IsOpen("BuyPowerUI"));
        Assert.Equal(1, DataManager.getCount(4));
        BuyPowerUI.Instance.CloseUI();
        TestWorld.Wait(1);
        DataManager.setCount(4, 0);
        PlayerDataManager.SetGamePower(5);
        DataManager.setCount(1, 10);
        LevelInfoUI.Instance.OnBattleClick();
        BuyUI.Instance.OnBuyClick();
        ConfirmUI.Instance.OnClickOK();
        // With no ticket, the battle offers one for 10 diamonds, and buying it leaves both counts
        // at 0 as the run starts.
        Assert.Equal("0 0", DataManager.getCount(1) + " " + DataManager.getCount(4));
        TestWorld.Wait(6);
        GameUI.Instance.npcMgr.setGoldNum = 2500;
        TestWorld.Wait(100);
        // A score of 2500 pays 2500 coins and 20 diamonds and is recorded as the best score.
        Assert.Equal("2500", EndlessAccount.Instance.awardNumTxt.text);
        Assert.Equal(20, DataManager.getCount(1));
        Assert.Equal(2500, DataManager.getCount(201));
        Assert.Equal(2500, PlayerDataManager.GetEndLessScore(100));
        GameUI.Instance.npcMgr.setGoldNum = -1250;
        EndlessAccount.Show(GameUI.Instance.levelMgr, GameUI.Instance.npcMgr);
        // Showing the result again with a lower score pays 12 more diamonds, 20 to 32, and the
        // best score stays 2500.
        Assert.Equal(32, DataManager.getCount(1));
        Assert.Equal(2500, PlayerDataManager.GetEndLessScore(100));
        EndlessAccount.Instance.CloseUI();
        TestWorld.Wait(3);
        Assert.True(TestWorld.IsOpen("MenuUI"));
    }

    [Fact]
    public void EndlessOrdersTakeTheirConfiguredSharesAsCustomersAddUp()
    {
        OpenMap();
        PlayerDataManager.AddChapterLevel(1, 3);
        PlayerDataManager.SetGamePower(5);
        MenuUI.Instance.OnCookGameClick();
        TestWorld.Wait(1);
        LevelInfoUI.Instance.OnBattleClick();
        TestWorld.Wait(6);
        // Draws 2000 orders at customer 50 of 100. The 20% three-dish share expects 400, checked
        // within 340..440. The 30% one-dish share expects 600, checked within 540..680.
        var sizes = Enumerable.Range(0, 2000).Select(_ => GameUI.Instance.levelMgr.GetEndLessLevelFoodList(50, 100).Count).ToList();
        Assert.InRange(sizes.Count(n => n == 3), 340, 440);     // by the 50th customer: 30% one dish, 50% two, 20% three
        Assert.InRange(sizes.Count(n => n == 1), 540, 680);
    }

    [Fact]
    public void TheFirstWinOfLevelFiveAsksForARatingWithItsRewardOnce()
    {
        OpenMap(4);
        PlayLevel(5);
        // The state is set to Over before WinUI.Show, so the first win of level 5 is shown
        // directly. The rating panel then appears 3 s later.
        GameUI.Instance.SetGameSate(GameStateType.Over, false, false);
        WinUI.Show(GameUI.Instance.levelMgr, 9999, true, GameUI.Instance.npcMgr);
        TestWorld.Wait(3);
        Assert.True(TestWorld.IsOpen("GPCommentUI"));
        int diamonds = DataManager.getCount(1);
        GPCommentUI.Instance.OnCommentClick();
        AwardDisPlayUI.Instance.OnGetAwardClick();
        Assert.Equal(diamonds + 100, DataManager.getCount(1));
        Assert.False(TestWorld.IsOpen("GPCommentUI"));
        // Rating pays 100 diamonds once through the award display. The IsOpenFiveStarUI flag of 1
        // records that it was shown.
        Assert.Equal(1, Prefs.GetPlayerprefIntVal("IsOpenFiveStarUI"));
    }

    [Fact]
    public void MapVideoGivesDiamondsAndTheCurrencyDialogPaysCancelsOrRewardsAVideo()
    {
        OpenMap();
        MenuUI.Instance.WatchVideoGetAward();
        // The map video gives 20 diamonds and one count under id 108.
        Assert.Equal("20 1", DataManager.getCount(1) + " " + DataManager.getCount(108));
        MenuUI.Instance.OnDailyTaskClick();
        TaskIcon task = DailyTask.Instance.awardParent.GetComponentsInChildren<TaskIcon>()[0];
        task.OnFlushClick();
        // The task swap opens the currency dialog with its cancel button shown.
        Assert.True(ConfirmUI.Instance.m_buttonCancel.activeSelf);
        ConfirmUI.Instance.OnWatchVideoClick();
        // The dialog's video pays 200 coins and leaves the diamonds at 20.
        Assert.Equal("20 200", DataManager.getCount(1) + " " + DataManager.getCount(201));
        task.OnFlushClick();
        ConfirmUI.Instance.OnClickCancle();
        Assert.Equal("Opens after level 3", LastTip());
        task.OnFlushClick();
        ConfirmUI.Instance.OnClickOK();
        // Paying in the dialog takes the swap's 5 diamonds, 20 to 15, and closes it.
        Assert.Equal(15, DataManager.getCount(1));
        Assert.False(TestWorld.IsOpen("ConfirmUI"));
    }

    [Fact]
    public void TheOptionalGuidePointsWhereItsRowSaysUntilAnUpgradeThatReskinsThePausedLevel()
    {
        OpenMap(2);
        PlayLevel(3);
        OptionalGuideUI.Show(1);
        TestWorld.Wait(0.5f);
        Vector3 button = GameObject.Find(Root + "GameUI/LevelUpBtn").transform.position;
        Vector3 finger = OptionalGuideUI.Instance.fingerTran.position;
        // Guide row 1 places the finger 60 units below the level-up button.
        Assert.Equal((button.x, button.y - 60), (finger.x, finger.y));
        GameUI.Instance.OnLevelUpClick();
        Assert.True(OptionalGuideUI.Instance.fingerTran.gameObject.activeSelf);
        TestWorld.Tap(Root + "LevelUp/titleParent/10003/TitleButton");
        // The finger hides on the 10003 tab and the test returns to 10001 for the upgrade.
        Assert.False(OptionalGuideUI.Instance.fingerTran.gameObject.activeSelf);
        TestWorld.Tap(Root + "LevelUp/titleParent/10001/TitleButton");
        DataManager.setCount(201, 50);
        Card(0).OnIconLvUpClick();
        ConfirmUI.Instance.OnClickOK();
        TestWorld.Wait(1.5f);
        // The upgrade clears the guide and closes its panel. The level stays paused until LevelUp
        // closes, and then shows the grill's level 2 sprite.
        Assert.Null(OptionalGuideUI.guideData);
        Assert.False(TestWorld.IsOpen("OptionalGuideUI"));
        Assert.Equal(GameStateType.Pause, GameStateManger.Instance.GetGameState);
        LevelUp.Instance.CloseUI();
        Assert.Equal(GameStateType.Running, GameStateManger.Instance.GetGameState);
        Assert.Equal("grill_lv2", GameObject.Find(Root + "GameUI/LevelParent/Kitchen_1/Stuff/10001/Num_1/BG/Image").GetComponent<Image>().sprite.name);
    }
}
