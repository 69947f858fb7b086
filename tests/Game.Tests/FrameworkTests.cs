/*
 * Exercises framework services one at a time through the shared test world: panels opened and
 * hidden by name, the back key over stacked panels, saved values surviving a reload, sound groups,
 * localized text with a format argument, and a listener removed while events are being dispatched.
 * Most tests begin with TestWorld.Start. The dispatcher test does not, and registers its own
 * listeners instead.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FrameworkTests
{
    [Fact]
    public void PanelOpensOnceByNameHidesAndOpensAgain()
    {
        TestWorld.Start();
        USingletonMono<UPanelManager>.Instance.OpenPanel("UIHelp");
        UIHelp first = UIHelp.Instance;
        Assert.Same(first.gameObject, TestWorld.Panel("UIHelp"));
        USingletonMono<UPanelManager>.Instance.HidePanel("UIHelp");
        Assert.False(TestWorld.IsOpen("UIHelp"));
        USingletonMono<UPanelManager>.Instance.OpenPanel("UIHelp");
        Assert.Same(first, UIHelp.Instance);
        Assert.True(TestWorld.IsOpen("UIHelp"));
        // The parent holds exactly one child named UIHelp, so the second OpenPanel reused the
        // hidden panel rather than adding another.
        Assert.Single(TestWorld.Panel("UIHelp").transform.parent.Cast<Transform>(), t => t.name == "UIHelp");
    }

    [Fact]
    public void BackKeyRunsOnlyTheTopPanelsHandler()
    {
        TestWorld.Start();
        UIInputCode.Show();
        // UIInputCode sits above LoginUI here. The asserts show that one Escape closes only
        // UIInputCode: ExitWindows stays closed and LoginUI stays open.
        EngineHost.PressKey(KeyCode.Escape);
        TestWorld.Wait(1);
        Assert.False(TestWorld.IsOpen("UIInputCode"));
        Assert.False(TestWorld.IsOpen("ExitWindows"));
        Assert.True(TestWorld.IsOpen("LoginUI"));
    }

    [Fact]
    public void SaveIsReadBackAfterTheFileIsReloaded()
    {
        TestWorld.Start();
        UPlayerUtils.Save("answer", 42);
        UPlayerUtils.Save("name", "cook");
        // Passing emptySave false restarts without clearing the save, so the values written above
        // must come back from the file.
        TestWorld.Start(emptySave: false);
        Assert.Equal(42, UPlayerUtils.GetInt("answer"));
        Assert.Equal("cook", UPlayerUtils.GetString("name"));
        Assert.False(UPlayerUtils.HasKey("missing"));
    }

    [Fact]
    public void VolumeAndStopActOnTheirGroupOnly()
    {
        TestWorld.Start();
        USoundManager.Play("按钮点击音效");
        USoundManager.Play("收钱");
        // The first clip is in the UI group and the second in FX. Muting UI leaves the FX clip at
        // volume 1, and stopping FX leaves the muted UI clip still playing.
        USoundManager.SetVolume("UI", 0);
        USoundManager.StopGroup("FX");
        var sources = GameObject.Find("USoundManager").transform.GetComponents<AudioSource>();
        AudioSource ui = sources.Single(s => s.clip.name == "按钮点击音效"), fx = sources.Single(s => s.clip.name == "收钱");
        Assert.Equal(0f, ui.volume);
        Assert.Equal(1f, fx.volume);
        Assert.True(USoundManager.IsPlaying("按钮点击音效"));
        Assert.False(USoundManager.IsPlaying("收钱"));
    }

    [Fact]
    public void LocalizationFormatsAKeyAndKeepsTheTextForAnUnknownOne()
    {
        TestWorld.Start();
        var text = new GameObject("t").AddComponent<Text>();
        LocalizationManager.Instance.SetTextLocalization(text, "task_3_des", 7);
        Assert.Equal("Serve 7 orders.", text.text);
        // An unknown key leaves the text exactly as the previous call formatted it.
        LocalizationManager.Instance.SetTextLocalization(text, "no_such_key", 1);
        Assert.Equal("Serve 7 orders.", text.text);
    }

    [Fact]
    public void AListenerRemovedAfterANestedDispatchWaitsForTheOuterOneAndSkipsNoHandler()
    {
        var calls = new System.Collections.Generic.List<string>();
        OnEvent first = null;
        // first dispatches a nested event and second removes first, so the removal happens while
        // the outer dispatch is still running.
        first = (sender, evt) => { calls.Add("first"); UGameEventDispatcher.dispatcherEvent(null, new UGameEvent("inner")); };
        OnEvent second = (sender, evt) => { calls.Add("second"); UGameEventDispatcher.removeListener("outer", first); };
        foreach (OnEvent handler in new[] { first, second, (sender, evt) => calls.Add("third") })
            UGameEventDispatcher.addListener("outer", handler);
        // On this dispatch, third still runs after the removal, so no handler is skipped. first is
        // dropped only from the next dispatch, which yields second, third.
        UGameEventDispatcher.dispatcherEvent(null, new UGameEvent("outer"));
        Assert.Equal(new[] { "first", "second", "third" }, calls);
        calls.Clear();
        UGameEventDispatcher.dispatcherEvent(null, new UGameEvent("outer"));
        Assert.Equal(new[] { "second", "third" }, calls);
    }
}
