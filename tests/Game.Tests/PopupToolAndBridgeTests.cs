/*
 * Exercises popups opened only through their static Show, the in-game debug tool and FPS overlays,
 * the iOS bridge components, and the SDK-facing data, rank, callback and channel classes of the
 * Game assembly. Call reaches internal classes by reflection, taking the first method whose name
 * and argument count match, and Inner reads a static property before falling back to Call. Most
 * tests begin with TestWorld.Start and move simulated time on with TestWorld.Wait or
 * EngineHost.Frame, because panels, tips and tweens settle only on later frames. Immediate-mode
 * GUI output is read from EngineHost.GuiLines and pressed by label through Click.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Dortanor.Tool;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Panels only their static Show opens, the debug tools, the iOS bridge and the SDK-facing libraries.
/// </summary>
public class PopupToolAndBridgeTests
{
    // The SDK-facing classes are internal to Game: reached by name, as the Player's `call` does.
    static object Call(object self, string type, string method, params object[] args) =>
        typeof(GameBoot).Assembly.GetType(type).GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance)
            .First(m => m.Name == method && m.GetParameters().Length == args.Length).Invoke(self, args);

    // The tip texts the (process-wide) TipsUIManager shows now.
    static string LastTip() =>
        ((List<Text>)typeof(TipsUIManager).GetField("showList", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(TipsUIManager.Instance)).Last().text;

    [Fact]
    public void ChapterUiListsChapterCardsAndOpensTheMapOfAnOpenChapter()
    {
        TestWorld.Start();
        ChapterUI.Show();
        TestWorld.Wait(0.5f);
        // The cards come back in child order, so index 0 is the first chapter, and a fresh start
        // has no stars yet.
        var cards = TestWorld.Panel("ChapterUI").transform.GetComponentsInChildren<ChapterIcon>();
        Assert.Equal(3, cards.Length);
        Assert.Equal("0/18", cards[0].starNumTxt.text);
        Assert.Equal(1, DataManager.getCount(14001)); // chapter 1 is granted its item, so it opens
        Assert.False(cards[0].endlessObj.activeSelf);  // the endless entry waits for level 3
        Assert.True(cards[1].lockDesTxt.gameObject.activeSelf);
        Assert.Equal("Needs chapter 1: 6 stars and level 6", cards[1].lockDesTxt.text);

        // OnRightClick moves the card list, and after the 0.6 s wait its scroll rect is expected
        // to rest halfway, at 0.5.
        ChapterUI.Instance.OnRightClick();
        TestWorld.Wait(0.6f);
        Assert.Equal(0.5f, ChapterUI.Instance.s_Rect.horizontalNormalizedPosition);

        // A locked card and an unreleased card each answer with a tip and leave ChapterUI open.
        // LastTip reads the newest Text in TipsUIManager's private showList, so each check follows
        // a wait.
        cards[1].OnIconClick();
        TestWorld.Wait(0.5f);
        Assert.Equal("Get more stars to open the next chapter.", LastTip());
        cards[2].OnIconClick();
        TestWorld.Wait(0.5f);
        Assert.Equal("Coming soon", LastTip());
        Assert.True(TestWorld.IsOpen("ChapterUI"));

        // Clicking the open chapter closes ChapterUI, opens MenuUI and records chapter 1 in
        // ChapterDataManager.
        cards[0].OnIconClick();
        TestWorld.Wait(0.5f);
        Assert.False(TestWorld.IsOpen("ChapterUI"));
        Assert.True(TestWorld.IsOpen("MenuUI"));
        Assert.Equal(1, DortanorInstanceEasy<ChapterDataManager>.Instance.GetChapter);
    }

    [Fact]
    public void ItemCostRoleAndPushPopupsShowWhatTheirCodeFillsAndClose()
    {
        TestWorld.Start();
        // Seven of item 1 give the count label a known value to show.
        DataManager.setCount(1, 7);
        ItemCostUI.Show(DataManagerShop.GetItemDataById(1));
        Assert.Equal("7", ItemCostUI.Instance.itemNumTxt.text);
        Assert.Equal("icon_diamond", ItemCostUI.Instance.itemIconImg.sprite.name);
        // OnUseItemClick closes the panel at once, since no wait stands before the check.
        ItemCostUI.Instance.OnUseItemClick();
        Assert.False(TestWorld.IsOpen("ItemCostUI"));

        // confirmed counts the runs of the callback given to Show; Escape must close the panel and
        // run it exactly once.
        int confirmed = 0;
        RoleDisPlayUI.Show(1001, () => confirmed++);
        Assert.Equal("Chef Tom joined your kitchen!", RoleDisPlayUI.Instance.modelName.text);
        Assert.Equal("role_1(Clone)", RoleDisPlayUI.Instance.modelParent.GetChild(0).name);
        // The effect object starts hidden and is active by 1.1 s, so it is turned on after some
        // delay within that time.
        Assert.False(RoleDisPlayUI.Instance.effectObj.activeSelf);
        TestWorld.Wait(1.1f);
        Assert.True(RoleDisPlayUI.Instance.effectObj.activeSelf);
        EngineHost.PressKey(KeyCode.Escape);
        TestWorld.Wait(0.1f);
        Assert.False(TestWorld.IsOpen("RoleDisPlayUI"));
        Assert.Equal(1, confirmed);

        // PushIDUI opens and closes synchronously, with no wait between Show, OnClose and the
        // checks.
        PushIDUI.Show();
        Assert.True(TestWorld.IsOpen("PushIDUI"));
        PushIDUI.Instance.OnClose();
        Assert.False(TestWorld.IsOpen("PushIDUI"));
    }

    [Fact]
    public void EvaluateComplaintLightsStarsTogglesItemsAndSubmitsOverTheRatingDialog()
    {
        TestWorld.Start();
        var answers = new List<bool>();
        // GPCommentUI is opened first so that the test can see the complaint's submit close it as
        // well.
        GPCommentUI.Show();
        EvaluateComplaintUI.Show(b => answers.Add(b));
        var ui = EvaluateComplaintUI.Instance;
        // Two of the five stars are lit on opening. OnClickFiveStar takes a zero-based index, so 4
        // lights all five and 2 lights the first three.
        Assert.Equal(new[] { true, true, false, false, false }, ui.brightStar.Select(i => i.enabled));
        ui.OnClickFiveStar(4);
        TestWorld.Wait(0.6f);
        Assert.All(ui.brightStar, i => Assert.True(i.enabled));
        ui.OnClickFiveStar(2);
        TestWorld.Wait(0.6f);
        Assert.Equal(new[] { true, true, true, false, false }, ui.brightStar.Select(i => i.enabled));
        // OnClickSelectItem toggles: a second click on index 1 hides both its bgImg and its GouImg
        // again.
        ui.OnClickSelectItem(1);
        Assert.True(ui.bgImg[1].gameObject.activeSelf && ui.GouImg[1].gameObject.activeSelf);
        ui.OnClickSelectItem(1);
        Assert.False(ui.bgImg[1].gameObject.activeSelf || ui.GouImg[1].gameObject.activeSelf);

        // Submit reports false to the Show callback, sets GPNeverRateAgain to 1, closes both
        // panels and posts a Submit Success! tip under the canvas's _TipRoot.
        ui.OnClickSubmit();
        TestWorld.Wait(0.5f);
        Assert.Equal(new[] { false }, answers);
        Assert.Equal(1, ui.GPNeverRateAgain);
        Assert.False(TestWorld.IsOpen("EvaluateComplaintUI") || TestWorld.IsOpen("GPCommentUI"));
        Assert.Contains(GameObject.Find("UIScene/Canvas/_TipRoot").transform.GetComponentsInChildren<Text>(), t => t.text == "Submit Success!");
    }

    [Fact]
    public void ToolViewDrawsItsBarListsAndFiltersTheLogSetsTimeAndAddsFps()
    {
        TestWorld.Start();
        // Logging starts closed and is turned on from the LOG page before anything is logged.
        DortanorLog.Close();
        DortanorToolView.Show();
        TestWorld.Wait(0.1f);
        // GuiLines holds the bracketed button labels drawn this frame; the top bar has four of
        // them.
        Assert.Equal(new[] { "[收起]", "[LOG]", "[Time]", "[FPS]" }, EngineHost.GuiLines);
        Click("LOG");
        Click("开");
        DortanorLog.Log("served", 3);
        DortanorLog.Error("burnt");
        TestWorld.Wait(0.1f);
        // Each entry prints as a newline, its index in brackets and the message, with Log's
        // arguments joined by a space as in served 3. Error entries share the same numbering.
        Assert.Contains("\n[0]served 3\n[1]burnt", EngineHost.GuiLines);
        var view = UnityEngine.Object.FindObjectOfType<DortanorToolView>();
        // After the filter is set, served 3 is still listed while served 4 gets no index and burnt
        // again becomes [2], so the filter applies only to entries logged after it.
        typeof(DortanorToolView).GetField("logFindStr", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(view, "burn"); // typed into the filter field
        DortanorLog.Log("served", 4);
        DortanorLog.Log("burnt again");
        TestWorld.Wait(0.1f);
        Assert.Contains("\n[0]served 3\n[1]burnt\n[2]burnt again", EngineHost.GuiLines);
        // The close label turns DortanorLog off, and the listed text leaves the GUI with it.
        Click("关");
        Assert.False(DortanorLog.IsOpen);
        Assert.DoesNotContain(EngineHost.GuiLines, line => line.Contains("burnt"));

        Click("返回");
        Click("Time");
        // 2X sets timeScale to 2 and relabels the pause button with the current speed. Pausing
        // sets 0 and the resume label sets 1.
        Click("2X");
        Assert.Equal(2f, Time.timeScale);
        Assert.Contains("[暂停 2]", EngineHost.GuiLines);
        Click("暂停 2");
        Assert.Equal(0f, Time.timeScale);
        Click("恢复");
        Assert.Equal(1f, Time.timeScale);

        Click("返回");
        Click("FPS");
        // ADD attaches a DortanorFPS to the tool view's object and flips the button to Remove,
        // which takes the component off again.
        Click("ADD");
        Assert.NotNull(view.GetComponent<DortanorFPS>());
        Assert.Contains("[Remove]", EngineHost.GuiLines);
        Click("Remove");
        Assert.Null(view.GetComponent<DortanorFPS>());
        Assert.Contains("[ADD]", EngineHost.GuiLines);
    }

    /// <summary>
    /// The 0.1 s wait lets the next frame redraw GuiLines before the caller reads them.
    /// </summary>
    static void Click(string label)
    {
        EngineHost.ClickGui(label);
        TestWorld.Wait(0.1f);
    }

    /// <summary>
    /// One frame with a Began touch at x, y, then one frame with none, so each call counts as a
    /// single separate tap.
    /// </summary>
    static void Tap(float x, float y)
    {
        EngineHost.SetTouches(new Touch { position = new Vector2(x, y), phase = TouchPhase.Began });
        EngineHost.Frame();
        EngineHost.ClearTouches();
        EngineHost.Frame();
    }

    [Fact]
    public void FpsCounterShowsItsCountAndQuickTapsTopLeftToggleTheSpeedButtons()
    {
        TestWorld.Start();
        // A bare DortanorFPS on its own object draws an FPS line, which reads 30 after a full
        // second of frames.
        new GameObject("FPS").AddComponent<DortanorFPS>();
        TestWorld.Wait(1);
        Assert.Contains("FPS:30", EngineHost.GuiLines);
        for (int i = 0; i < 5; i++) Tap(10, 1070); // the first tap only starts the timing
        Assert.DoesNotContain("[2]", EngineHost.GuiLines);
        Tap(10, 1070);
        // The sixth corner tap adds the five speed buttons under the count.
        Assert.Equal(new[] { "FPS:30", "[0.2]", "[0.5]", "[1]", "[2]", "[3]" }, EngineHost.GuiLines);
        Click("2");
        Assert.Equal(2f, Time.timeScale);
        TestWorld.Wait(1);
        Assert.Contains("FPS:30", EngineHost.GuiLines);         // frames per real second, whatever the speed
        // The tap at x 1000 discards the four corner taps before it. Four more corner taps keep
        // the buttons, and only the fifth hides them.
        for (int i = 0; i < 4; i++) Tap(10, 1070);
        Tap(1000, 1070); // a tap away from the corner starts the count again
        for (int i = 0; i < 4; i++) Tap(10, 1070);
        Assert.Contains("[2]", EngineHost.GuiLines);
        Tap(10, 1070);
        Assert.DoesNotContain("[2]", EngineHost.GuiLines);
    }

    [Fact]
    public void LogCheckOpensLogUiAfterTwoTouchesHeldFiveSecondsAndLogUiListsAndClearsErrors()
    {
        TestWorld.Start();
        // Two stationary touches stand for two fingers held still, reported each frame until
        // ClearTouches.
        var two = new[] { new Touch { phase = TouchPhase.Stationary }, new Touch { phase = TouchPhase.Stationary } };
        EngineHost.SetTouches(two);
        TestWorld.Wait(6);
        Assert.False(TestWorld.IsOpen("LogUI")); // DataController turned multi-touch off: one finger is reported

        Input.multiTouchEnabled = true;
        TestWorld.Wait(3);
        // Releasing for a second does not reset the hold. The three seconds held before it and the
        // 2.1 after add up past five, while 1.9 after falls short.
        EngineHost.ClearTouches();
        TestWorld.Wait(1);
        EngineHost.SetTouches(two);
        TestWorld.Wait(1.9f);
        Assert.False(TestWorld.IsOpen("LogUI"));
        TestWorld.Wait(0.2f); // five seconds held in all
        Assert.True(TestWorld.IsOpen("LogUI"));
        EngineHost.ClearTouches();

        var log = LogUI.Instance;
        // The error list starts hidden. Debug.Log lines are left out, while Debug.LogError and
        // DortanorLog.Error each add a row in order.
        Assert.False(log.txtParentTran.gameObject.activeSelf);
        Debug.Log("plain");
        Debug.LogError("first");
        DortanorLog.Error("second");
        var rows = log.txtParentTran.GetComponentsInChildren<Text>().Select(t => t.text);
        Assert.Equal(new[] { "first", "second" }, rows);
        // ClearErrorInfo hides the list again.
        log.ClearErrorInfo();
        Assert.False(log.txtParentTran.gameObject.activeSelf);
        log.OnCloseUICLick();
        Assert.False(TestWorld.IsOpen("LogUI"));
    }

    [Fact]
    public void ChapterCardsFollowTheLevelsTheSdkOpensAndTheBoxPaysTheNextChaptersAwardOnce()
    {
        TestWorld.Start();
        // OpenLevel on the internal UInnerDataManager gives levels 1 to 8 three stars each, which
        // the cards show as 18/18 and 6/6.
        Call(null, "UInnerDataManager", "OpenLevel", 8);
        ChapterUI.Show();
        var cards = TestWorld.Panel("ChapterUI").transform.GetComponentsInChildren<ChapterIcon>();
        Assert.Equal("18/18", cards[0].starNumTxt.text);
        Assert.True(cards[0].endlessObj.activeSelf);
        Assert.Equal("6/6", cards[1].starNumTxt.text);

        // Once it is collected through AwardDisPlayUI, the first card's box leaves 50 of item 1
        // and is marked by CheckChapterOpenAward(1). A second click 2.5 s later only tips that it
        // was taken.
        cards[0].OnBoxAwardClick();
        AwardDisPlayUI.Instance.OnGetAwardClick();
        Assert.Equal(50, DataManager.getCount(1));
        Assert.True(PlayerDataManager.CheckChapterOpenAward(1));
        TestWorld.Wait(2.5f);
        cards[0].OnBoxAwardClick();
        TestWorld.Wait(0.5f);
        Assert.Equal("Already taken.", LastTip());

        // The endless entry, now shown, opens LevelInfoUI. The second card is open as well, so its
        // click reaches MenuUI with chapter 2.
        cards[0].OnEndlessLevelClick();
        Assert.True(TestWorld.IsOpen("LevelInfoUI"));
        cards[1].OnIconClick();
        TestWorld.Wait(0.5f);
        Assert.True(TestWorld.IsOpen("MenuUI"));
        Assert.Equal(2, DortanorInstanceEasy<ChapterDataManager>.Instance.GetChapter);
    }

    /// <summary>The bridge objects that the start lays out, as the editor menu CheckFramework does.</summary>
    static GameObject IosBridge() => GameObject.Find("IOSSDKManager");

    [Fact]
    public void BridgeOffIosTakesEachCallsOffDevicePath()
    {
        TestWorld.Start();
        // Start lays out IOSSDKManager with an IOSSDK beside it, and a StoreKitManager object with
        // a StoreKitBinding.
        var manager = IosBridge().GetComponent<IOSSDKManager>();
        Assert.NotNull(manager.GetComponent<IOSSDK>());
        Assert.NotNull(GameObject.Find("StoreKitManager").GetComponent<StoreKitBinding>());
        // Takes every method IOSSDK declares, static of any access, and each public instance
        // method IOSSDKManager declares. Extern P/Invoke stubs and property accessors, which
        // IsSpecialName marks, are left out.
        var calls = typeof(IOSSDK).GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.DeclaredOnly)
            .Concat(typeof(IOSSDKManager).GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
            .Where(m => (m.Attributes & MethodAttributes.PinvokeImpl) == 0 && !m.IsSpecialName);
        int unguarded = 0;
        foreach (var m in calls)
        {
            object result;
            try
            {
                // Each method is called with defaults: a zeroed value for value types and null for
                // all others.
                result = m.Invoke(m.IsStatic ? null : manager, m.GetParameters()
                    .Select(p => p.ParameterType.IsValueType ? Activator.CreateInstance(p.ParameterType) : null).ToArray());
            }
            catch (TargetInvocationException e) when (e.InnerException is DllNotFoundException)
            {
                unguarded++; // reaches a wrapper that the code leaves without an off-device path
                continue;
            }
            // Off device, an IOSSDK method with a result must return its type's default, or an
            // empty string for strings; GetChannelID instead answers 8000000.
            if (m.DeclaringType == typeof(IOSSDK) && m.ReturnType != typeof(void))
                Assert.Equal(m.Name == "GetChannelID" ? "8000000" : m.ReturnType == typeof(string) ? "" : Activator.CreateInstance(m.ReturnType), result);
        }
        Assert.Equal(0, unguarded);
        // Without an initSDK reply the manager holds no uid.
        Assert.Null(manager.GetUid());
    }

    /// <summary>
    /// The private static IOSSDK field that keeps the pending ad callback; the tests set it
    /// directly in place of a request.
    /// </summary>
    static readonly FieldInfo AdSlot = typeof(IOSSDK).GetField("onShowPolymerizationAdCallback", BindingFlags.NonPublic | BindingFlags.Static);

    [Fact]
    public void BridgeRepliesAreParsedAndReachTheCallbackTheRequestStored()
    {
        TestWorld.Start();
        var go = IosBridge();
        var manager = go.GetComponent<IOSSDKManager>();
        var sdk = go.GetComponent<IOSSDK>();
        string got = null;
        // SetRanks stores its callback, and the reply message sent to IOSSDK by name hands the raw
        // JSON to it unchanged; the alert reply works the same way.
        manager.SetRanks("stars", 10, 0, "", r => got = r);
        sdk.SendMessage("requestSetRanksFinished", "{\"rank_num\":1}", SendMessageOptions.RequireReceiver);
        Assert.Equal("{\"rank_num\":1}", got);
        manager.ShowIOSAlertView("Quit?", "", "No", "Yes", r => got = r);
        sdk.SendMessage("IOSAlertViewButtonClick", "1", SendMessageOptions.RequireReceiver);
        Assert.Equal("1", got);

        // The JSON reply fills GetUid, channelId and nickName, and the numeric channel_id is kept
        // as a string.
        manager.SendMessage("initSDK", "{\"uid\":\"u42\",\"channel_id\":8000001,\"nickname\":\"Tom\"}", SendMessageOptions.RequireReceiver);
        Assert.Equal(("u42", "8000001", "Tom"), (manager.GetUid(), manager.channelId, manager.nickName));

        string friendsJson = "[{\"name\":\"g1\",\"alias\":\"Ann\",\"value\":\"120\",\"rank\":\"3\"}]";
        // The friends reply is passed on as is and also parsed into friends, where rank becomes an
        // int while value stays a string.
        manager.GetIOSGameCenterFriends(r => got = r);
        manager.SendMessage("onGotFriendsData", friendsJson, SendMessageOptions.RequireReceiver);
        Assert.Equal(friendsJson, got);
        Assert.Equal(("Ann", "120", 3), (manager.friends[0].alias, manager.friends[0].value, manager.friends[0].rank));

        object ad = null;
        AdSlot.SetValue(null, (Action<bool, int, AdResultCode, float>)((ok, pos, code, time) => ad = (ok, pos, code, time))); // stored by ShowAdAndVideo on a device
        // Three underscore-separated fields yield all four callback values: for 1_1_15.5 the test
        // expects true, position 1, code 成功 and time 15.5.
        sdk.SendMessage("showDomobVideoCallback", "1_1_15.5", SendMessageOptions.RequireReceiver);
        Assert.Equal((true, 1, AdResultCode.成功, 15.5f), ad);
    }

    [Fact]
    public void BridgeReplyThatDoesNotParseKeepsWhatWasKnownAndReportsNoSuccess()
    {
        TestWorld.Start();
        var go = IosBridge();
        var manager = go.GetComponent<IOSSDKManager>();
        manager.SendMessage("initSDK", "{\"uid\":\"u42\"}", SendMessageOptions.RequireReceiver);
        // Plain key=value text and a JSON array both leave the uid taken from the first,
        // object-shaped reply.
        manager.SendMessage("initSDK", "uid=u43", SendMessageOptions.RequireReceiver);
        manager.SendMessage("initSDK", "[\"u44\"]", SendMessageOptions.RequireReceiver);
        Assert.Equal("u42", manager.GetUid());

        object ad = null;
        AdSlot.SetValue(null, (Action<bool, int, AdResultCode, float>)((ok, pos, code, time) => ad = (ok, pos, code, time)));
        // Compared with 1_1_15.5, the first field is the position. Here x does not parse, so the
        // callback still runs with ok false, code 0 and time 0, while position 3 comes through.
        go.GetComponent<IOSSDK>().SendMessage("showDomobVideoCallback", "3_x_1.0", SendMessageOptions.RequireReceiver);
        Assert.Equal((false, 3, (AdResultCode)0, 0f), ad);
    }

    /// <summary>
    /// Reads a public static property of UInnerDataManager when one has this name and a non-null
    /// value; otherwise it calls a method of that name with args.
    /// </summary>
    static object Inner(string member, params object[] args) =>
        typeof(GameBoot).Assembly.GetType("UInnerDataManager").GetProperty(member)?.GetValue(null) ?? Call(null, "UInnerDataManager", member, args);

    /// <summary>
    /// Reads a level's stored pass stars through its level data.
    /// </summary>
    static int Stars(int level) => DataManagerLevel.GetLevelDataByLevelId(level).GetPassLevelStar();

    [Fact]
    public void InnerDataManagerCountsLevelsNamesAndOpensLevelsThroughTheGamesData()
    {
        TestWorld.Start();
        // ChangeItemCount adds a signed amount and answers false when the count would drop below
        // zero. 40 and then -15 leave 25; -30 would give -5, so it is refused and 25 stays.
        Assert.True((bool)Inner("ChangeItemCount", 2, 40));
        Assert.True((bool)Inner("ChangeItemCount", 2, -15));
        Assert.False((bool)Inner("ChangeItemCount", 2, -30));
        Assert.Equal(25, Inner("GetItemCount", 2));
        // UpgradeItemLevel keeps the higher level: 3 and then 2 leave 3.
        Inner("UpgradeItemLevel", 151, 3);
        Inner("UpgradeItemLevel", 151, 2);
        Assert.Equal(3, Inner("GetItemLevel", 151));
        Assert.Equal("item_diamond", Inner("GetItemName", 1));
        // MaxLevel follows SDKSupport.instance.maxLevel. With no game running, CurrentLevel is 1,
        // IsGaming false and PakcageData empty.
        SDKSupport.instance.maxLevel = 4;
        Assert.Equal((4, 1, false, ""), ((int)Inner("MaxLevel"), (int)Inner("CurrentLevel"), (bool)Inner("IsGaming"), (string)Inner("PakcageData")));

        // Opening up to 8 stars levels 1 to 8, leaves level 100 at zero, opens chapter 2 and
        // grants one each of items 14001 and 14002.
        Inner("OpenLevel", 8);
        Assert.Equal(new[] { 3, 3, 3, 3, 3, 3, 3, 3, 0 }, new[] { 1, 2, 3, 4, 5, 6, 7, 8, 100 }.Select(Stars));
        Assert.Equal((2, 8, 8), (PlayerDataManager.GetChapterNum(), PlayerDataManager.GetChapterLevel(1), PlayerDataManager.GetChapterLevel(2)));
        Assert.Equal((1, 1), (DataManager.getCount(14001), DataManager.getCount(14002)));
    }

    [Fact]
    public void OpenLevelSkipsBadSpecialAndReachedLevelsAndFillsEveryChapterUpToTheTarget()
    {
        TestWorld.Start();
        // Targets 0, 100 and 99 open nothing, so the chapter count, chapter level and stars stay
        // at their start values.
        foreach (int level in new[] { 0, 100, 99 }) Inner("OpenLevel", level);
        Assert.Equal((1, 0, 0), (PlayerDataManager.GetChapterNum(), PlayerDataManager.GetChapterLevel(1), Stars(1)));

        Inner("OpenLevel", 3);
        Assert.Equal(new[] { 3, 3, 3, 0 }, new[] { 1, 2, 3, 4 }.Select(Stars));
        Assert.Equal((1, 3, 1), (PlayerDataManager.GetChapterNum(), PlayerDataManager.GetChapterLevel(1), DataManager.getCount(14001)));
        // A lower target than the one reached changes nothing: chapter 1 stays at 3 and item 14001
        // stays at 1.
        Inner("OpenLevel", 2);
        Assert.Equal((3, 1), (PlayerDataManager.GetChapterLevel(1), DataManager.getCount(14001)));

        // Going from 3 to 7 fills levels 4 to 7 across the chapter boundary, after which the test
        // expects 14001 at 2 and 14002 at 1.
        Inner("OpenLevel", 7);
        Assert.Equal(new[] { 3, 3, 0, 0 }, new[] { 6, 7, 8, 100 }.Select(Stars));
        Assert.Equal((2, 7, 7), (PlayerDataManager.GetChapterNum(), PlayerDataManager.GetChapterLevel(1), PlayerDataManager.GetChapterLevel(2)));
        Assert.Equal((2, 1), (DataManager.getCount(14001), DataManager.getCount(14002)));
    }

    [Fact]
    public void GameDataStoresValuesAndTellsListenersOfTheirKeys()
    {
        TestWorld.Start();
        var told = new List<int>();
        // The listener casts each event to UGameDataChanedEvent and records its dataId.
        OnEvent listener = (sender, evt) => told.Add(((UGameDataChanedEvent)evt).dataId);
        UGameDataManager.addListener(7, listener);
        UGameDataManager.setVal(7, 5);
        UGameDataManager.addVal(7, 3);
        UGameDataManager.setVal(8, 1);
        UGameDataManager.setVal(9, 2.5f);
        UGameDataManager.setVal(10, "chef");
        UGameDataManager.addVal(11, 0, 3);
        UGameDataManager.addVal(11, 1, 4);
        Assert.Equal((8, 2.5f, "chef", 7, 4), (UGameDataManager.getVali(7), UGameDataManager.getValf(9), UGameDataManager.getValstr(10),
            UGameDataManager.getVali(11), UGameDataManager.getVali(11, 1)));
        // Only key 7 has a listener, and its setVal and addVal told it once each. After
        // removeListener the count stays at two.
        Assert.Equal(new[] { 7, 7 }, told);
        UGameDataManager.removeListener(7, listener);
        UGameDataManager.setVal(7, 1);
        Assert.Equal(2, told.Count);
    }

    [Fact]
    public void StartingAGameClearsOnlyTheGamingKeys()
    {
        // No Start here. OnStartGame clears key 1000 and keeps 999, and a cleared int key reads
        // back as -1.
        UGameDataManager.setVal(999, 4);
        UGameDataManager.setVal(1000, 5);
        UGameDataManager.OnStartGame();
        Assert.Equal((4, -1), (UGameDataManager.getVali(999), UGameDataManager.getVali(1000)));
    }

    [Fact]
    public void ListenersAddedOrRemovedWhileDispatchingChangeOnlyTheNextDispatch()
    {
        var calls = new List<string>();
        OnEvent late = (s, e) => calls.Add("late");
        OnEvent passing = (s, e) => calls.Add("passing");
        OnEvent last = (s, e) => calls.Add("last");
        OnEvent first = null;
        // first removes itself, adds late, and adds and then removes passing, all during its own
        // dispatch.
        first = (s, e) =>
        {
            calls.Add("first");
            UGameEventDispatcher.removeListener("Test", first);
            UGameEventDispatcher.addListener("Test", late);
            UGameEventDispatcher.addListener("Test", passing);
            UGameEventDispatcher.removeListener("Test", passing);
        };
        UGameEventDispatcher.addListener("Test", first);
        UGameEventDispatcher.addListener("Test", last);
        UGameEventDispatcher.dispatcherEvent(null, new UGameEvent("Test"));
        // The running dispatch keeps the list it began with, so last still runs and late does not.
        // The next dispatch sees first gone and late after last, and passing never runs.
        Assert.Equal(new[] { "first", "last" }, calls);
        calls.Clear();
        UGameEventDispatcher.dispatcherEvent(null, new UGameEvent("Test"));
        Assert.Equal(new[] { "last", "late" }, calls);
    }

    [Fact]
    public void RankWrappersAnswerASetScoreBackInTheRank()
    {
        TestWorld.Start();
        object rank = typeof(GameBoot).Assembly.GetType("UCommonRank").GetProperty("Instance").GetValue(null);
        object set = null;
        // SetRanks on the internal UCommonRank answers at once with the score, -1 for the extra
        // value and a JSON reply naming the rank type at rank 1.
        Call(rank, "UCommonRank", "SetRanks", "test", 30f, "", (Action<float, float, string>)((score, ext, reply) => set = (score, ext, reply)));
        Assert.Equal((30f, -1f, "{\"rank_type\":\"test\",\"rank_num\":1}"), set);
        CommonRankData ranks = null;
        // GetRanks then lists that single score under the current user's UID.
        Call(rank, "UCommonRank", "GetRanks", "test", 10, "", (Action<CommonRankData>)(d => ranks = d));
        Assert.Equal((30f, USDKUtils.UUser.UID), (ranks.list.Single().score, ranks.list[0].uid));

        object pvp = typeof(GameBoot).Assembly.GetType("UCommonPVPRank").GetProperty("Instance").GetValue(null);
        // The PVP rank singleton lives on a component named SDKLinkUI.
        Assert.Equal("SDKLinkUI", ((Component)pvp).name);
        var replies = new List<string>();
        Call(pvp, "UCommonPVPRank", "SetPvpRank", "test", 12f, (Action<string>)replies.Add);
        Call(pvp, "UCommonPVPRank", "GetPvpRank", "test", 1, 10, false, (Action<string>)replies.Add);
        // MiniJSON reads integers as long, hence 1L and 12L: rank_num sits under data in the set
        // reply, and score sits in the first rank_list entry of the get reply.
        var rankNum = ((Dictionary<string, object>)((Dictionary<string, object>)MiniJSON.Json.Deserialize(replies[0]))["data"])["rank_num"];
        var entry = (Dictionary<string, object>)((List<object>)((Dictionary<string, object>)MiniJSON.Json.Deserialize(replies[1]))["rank_list"])[0];
        Assert.Equal((1L, 12L), (rankNum, entry["score"]));
    }

    [Fact]
    public void AReplySentToTheMadeCallbackObjectReachesItsCallbackOnce()
    {
        TestWorld.Start();
        var got = new List<string>();
        // createCallback makes a scene object whose name starts with the prefix and
        // Result_Callback_, and returns that name. OnResult sent to it passes the text to the
        // action once, and the object is gone after a short wait.
        string name = InterfaceCallbackCreator.createCallback("pay", got.Add);
        Assert.StartsWith("pay_Result_Callback_", name);
        GameObject.Find(name).GetComponent<UTools_StringCallback>().SendMessage("OnResult", "paid", SendMessageOptions.RequireReceiver);
        TestWorld.Wait(0.1f);
        Assert.Equal(new[] { "paid" }, got);
        Assert.Null(GameObject.Find(name));
        // A null action gets an empty name back.
        Assert.Equal("", InterfaceCallbackCreator.createCallback("pay", null));
    }

    [Fact]
    public void SdkManagerPicksTheChannelInstanceByItsSymbolAndTheChannelButtonFollowsIt()
    {
        TestWorld.Start();
        var manager = USDKManager.Instance;
        // Each symbol must map to one instance class and one channel value. Initialize runs again
        // for every symbol, so the same manager switches instance each round.
        foreach (var (symbol, instance, channel) in new[] { ("Baidu", "UBaiduSDKInstance", UGameChannel.百度), ("QIHOO", "UQihooSDKInstance", UGameChannel.奇虎360),
                     ("letv", "ULeTVSdkInstance", UGameChannel.乐视), ("pps", "UPPSSDKInstance", UGameChannel.PPS), ("anzhi", "UAnZhiSDKInstance", UGameChannel.安智包),
                     ("momo", "UMomoSDKInstance", UGameChannel.陌陌包), ("ios", "USDKInstance", UGameChannel.默认) })
        {
            manager.scriptDefineSymbol = symbol;
            Call(manager, "USDKManager", "Initialize");
            Assert.Equal((instance, channel), (manager.sdkInstance.GetType().Name, USDKUtils.UCommon.curChannel));
        }

        var hidden = new GameObject("Channel").AddComponent<ChannelButton>();
        Assert.False(hidden.gameObject.activeSelf); // the 360 button hides on any other channel
        USDKUtils.UCommon.curChannel = UGameChannel.TW360超时空逃离;
        var shown = new GameObject("Channel360").AddComponent<ChannelButton>();
        Assert.True(shown.gameObject.activeSelf);
        shown.OnClickChannel();
        // With Is360Login stored as 1, RefreshButton hides the 360 button even on its own channel.
        PlayerPrefManager.Instance.SavePlayerprefIntVal("Is360Login", 1);
        ChannelButton.RefreshButton();
        Assert.False(shown.gameObject.activeSelf);
        PlayerPrefManager.Instance.SavePlayerprefIntVal("Is360Login", 0);
        USDKUtils.UCommon.curChannel = UGameChannel.默认;
        ChannelButton.RefreshButton();                          // logged out, each shows by its channel
        Assert.False(hidden.gameObject.activeSelf || shown.gameObject.activeSelf);
    }
}
