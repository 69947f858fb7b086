/*
 * Drives the map's level info panel and chapter panel through their static Show calls and instance
 * click handlers. Each step waits on TestWorld so that opening and closing finish, and panel state
 * is then read back by scene path.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The booster offer, and panels that are made anew each time they open.
/// </summary>
public class PanelTests
{
    [Fact]
    public void AnOpenBoosterNoneOwnedOffersTheShopAndCancelCloses()
    {
        MapTests.OpenMap(passed: 1);
        LevelInfoUI.Show(2);
        TestWorld.Wait(2);
        GameObject booster = TestWorld.Panel("LevelInfoUI/Bg/Items/2002");
        LevelInfoUI.Instance.OnItemClick(booster);
        Assert.Equal(ULanguageManager.GetString("itemnotenought"), BuyTipsUI.Instance.tipsTxt.text);
        BuyTipsUI.Instance.OnCancleClick();
        TestWorld.Wait(1);
        Assert.False(TestWorld.IsOpen("BuyTipsUI"));
        Assert.False(TestWorld.IsOpen("ShopUI"));
        LevelInfoUI.Instance.OnItemClick(booster);
        BuyTipsUI.Instance.OnConfiremClick();
        TestWorld.Wait(1);
        Assert.False(TestWorld.IsOpen("BuyTipsUI"));
        Assert.True(TestWorld.IsOpen("ShopUI"));
    }

    [Fact]
    public void APanelClosedAndOpenedAgainShowsTheProgressMadeMeanwhile()
    {
        MapTests.OpenMap();
        ChapterUI.Show();
        ChapterUI.Instance.OnCloseUI();
        TestWorld.Wait(1);
        // The stars are set while ChapterUI is closed, so the 3/18 on reopening shows that the
        // card text is rebuilt on each Show.
        PlayerDataManager.SetPassLevelStar(DataManagerLevel.GetLevelDataByLevelId(1), 3);
        ChapterUI.Show();
        Assert.Equal("3/18", TestWorld.Panel("ChapterUI").GetComponentInChildren<ChapterIcon>().starNumTxt.text);
    }
}
