/*
 * Tests boot the game through TestWorld and check what the player would see. With the default
 * empty save, TestWorld.Start wipes the save folder first; Start(emptySave: false) keeps it, which
 * stands in for a relaunch. Each test acts by calling panel singletons directly or by tapping a
 * button through TestWorld.Tap, then advances engine time with Wait before checking which panels
 * are active.
 */
using System;
using UnityEngine;
using Xunit;

public class StartTests
{
    /// <summary>
    /// Level slot buttons of chapter 1 sit under this path; a slot name plus "/Level" is appended
    /// to tap one.
    /// </summary>
    const string Map = "UIScene/Canvas/_NormalRoot/MenuUI/Map/Chapter1/Level/";

    [Fact]
    public void TitleOpensTheMap()
    {
        TestWorld.Start();
        Assert.True(TestWorld.IsOpen("LoginUI"));
        LoginUI.Instance.OnStartGameClick();
        TestWorld.Wait(1);
        Assert.True(TestWorld.IsOpen("MenuUI"));
        Assert.False(TestWorld.IsOpen("LoginUI"));
    }

    [Fact]
    public void SoundSwitchSurvivesARestart()
    {
        TestWorld.Start();
        LoginUI.Instance.OnSetMusicClick();
        // The restart keeps the save, so the sprite checked next shows the switch was stored and
        // read back at boot.
        TestWorld.Start(emptySave: false);
        Assert.Equal("yinyue2", LoginUI.Instance.soundImg.sprite.name);
        USoundManager.Play("按钮点击音效");
        Assert.Equal(0f, GameObject.Find("USoundManager").GetComponent<AudioSource>().volume);
    }

    [Fact]
    public void GiftCodeIsRefused()
    {
        TestWorld.Start();
        UIInputCode.Show();
        UIInputCode.Instance.m_fieldInputCode.text = "ABC123";
        UIInputCode.Instance.OnClickGet();
        TestWorld.Wait(0.5f);
        var tip = GameObject.Find("UIScene/Canvas/_TipRoot").GetComponentInChildren<UnityEngine.UI.Text>();
        Assert.Equal(ULanguageManager.GetString("FailCodeStr"), tip.text);
    }

    [Fact]
    public void BackKeyOnTheTitleAsksAndExitQuits()
    {
        TestWorld.Start();
        EngineHost.PressKey(KeyCode.Escape);
        TestWorld.Wait(1);
        Assert.True(TestWorld.IsOpen("ExitWindows"));
        ExitWindows.Instance.ClickSure();
        Assert.True(EngineHost.QuitRequested);
    }

    [Fact]
    public void LockedLevelRefusesAndAnOpenOneShowsItsInfo()
    {
        TestWorld.Start();
        LoginUI.Instance.OnStartGameClick();
        TestWorld.Wait(1);
        TestWorld.Tap(Map + "Slot2/Level");
        Assert.False(TestWorld.IsOpen("LevelInfoUI"));
        TestWorld.Tap(Map + "Slot1/Level");
        Assert.True(TestWorld.IsOpen("LevelInfoUI"));
        Assert.Equal("Level 1", LevelInfoUI.Instance.levelTxt.text);
    }

    [Theory]
    [InlineData(2, 1000, 3, 800)] // a whole 900 s earns a point; 100 s of the next are gone
    [InlineData(4, 3000, 5, 0)]   // three earned, capped at 5: the moment is cleared
    public void StaminaEarnedWhileClosedIsGivenAtTheNextStartOnce(int power, int age, int restored, int left)
    {
        TestWorld.Start();
        PlayerDataManager.SetGamePower(power);
        // The stamina clock is stored as a DateTime tick count in text, set age seconds in the
        // past.
        PlayerDataManager.SetUsePowerTime((DateTime.Now.Ticks - age * TimeSpan.TicksPerSecond).ToString());
        // Two launches on the same save must give the same stamina, so the time away is credited
        // only once.
        for (int launch = 0; launch < 2; launch++)
        {
            TestWorld.Start(emptySave: false);
            Assert.Equal(restored, PlayerDataManager.GetGamePower());
        }
        Assert.Equal(left == 0, PlayerDataManager.GetUsePowerTime() == "");
        LoginUI.Instance.OnStartGameClick();
        TestWorld.Wait(1);
        Assert.Equal(left > 0, MenuUI.Instance.downTimeTxt.gameObject.activeSelf);
        if (left == 0) return;
        string[] clock = MenuUI.Instance.downTimeTxt.text.Split(':');
        // The countdown reads as minutes:seconds; with 800 left, 13:20 gives 800, and the
        // five-second slack covers time spent during the test.
        Assert.InRange(int.Parse(clock[0]) * 60 + int.Parse(clock[1]), left - 5, left);
    }
}
