/*
 * Drives shop purchases through dealPay and a rewarded video through SDKManager, then reads item
 * counts and sound volume. Each test starts a fresh TestWorld and waits a second after each step
 * so that confirm dialogs and pay callbacks arrive.
 */
using UnityEngine;
using Xunit;

public class SdkTests
{
    static UDataShop Shop(int id) => DataManagerShop.FindShopDataBuShopId(id);

    [Fact]
    public void DiamondBuyConfirmedTakesDiamondsAndGrantsTheItem()
    {
        TestWorld.Start();
        DataManager.setCount(1, 50);
        bool? result = null;
        Shop(5004).dealPay(UDealPayReason.Shop, ok => result = ok);
        TestWorld.Wait(1);
        Assert.True(TestWorld.IsOpen("ConfirmUI"));
        // Confirming takes 20 of item 1, from 50 down to 30, adds one of item 150 and answers
        // true.
        ConfirmUI.Instance.OnClickOK();
        TestWorld.Wait(1);
        Assert.True(result);
        Assert.Equal(30, DataManager.getCount(1));
        Assert.Equal(1, DataManager.getCount(150));
    }

    [Fact]
    public void RefusedOrShortBuyChangesNothing()
    {
        TestWorld.Start();
        DataManager.setCount(1, 50);
        bool? result = null;
        Shop(5004).dealPay(UDealPayReason.Shop, ok => result = ok);
        TestWorld.Wait(1);
        // Cancelling answers false.
        ConfirmUI.Instance.OnClickCancle();
        TestWorld.Wait(1);
        Assert.False(result);
        DataManager.setCount(1, 5);
        result = null;
        Shop(5004).dealPay(UDealPayReason.Shop, ok => result = ok);
        TestWorld.Wait(1);
        // With only 5 of item 1 the confirm may not appear, so OK is pressed only if it did;
        // either way the answer is false and both counts stay.
        if (TestWorld.IsOpen("ConfirmUI")) ConfirmUI.Instance.OnClickOK();
        TestWorld.Wait(1);
        Assert.False(result);
        Assert.Equal(5, DataManager.getCount(1));
        Assert.Equal(0, DataManager.getCount(150));
    }

    [Fact]
    public void RealMoneyBuyAnswersUnpaid()
    {
        TestWorld.Start();
        bool? result = null;
        // Entry 5003 answers false without any dialog and grants neither item 10 nor VIP.
        Shop(5003).dealPay(UDealPayReason.Shop, ok => result = ok);
        TestWorld.Wait(1);
        Assert.False(result);
        Assert.Equal(0, DataManager.getCount(10));
        Assert.False(PlayerDataManager.IsVip());
    }

    [Fact]
    public void VideoRestoresTheSoundAndRewardsTheCaller()
    {
        TestWorld.Start();
        USoundManager.Play("按钮点击音效");
        bool rewarded = false;
        // The reward runs within a second, and the USoundManager AudioSource's volume is back at 1
        // afterwards.
        SDKManager.Instance.WatchVideoAD(VideoType.关卡界面, () => rewarded = true);
        TestWorld.Wait(1);
        Assert.True(rewarded);
        Assert.Equal(1f, GameObject.Find("USoundManager").GetComponent<AudioSource>().volume);
    }
}
