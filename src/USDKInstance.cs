/*
 * Base SDK wrapper whose hooks are empty except ExitGame, which flushes the log page manager when
 * one exists and then calls the payment SDK's exitGame. The subclasses override Init, Login,
 * SwitchAccount or OnGamePause with empty bodies and inherit ExitGame unchanged.
 */
using UnityEngine;
public class USDKInstance
{
    /// <summary>
    /// The internal constructor limits creation to code in this assembly, such as USDKFactory.
    /// </summary>
    internal USDKInstance() { }
    internal virtual void Init() { }
    /// <summary>
    /// Reads as null and discards any assignment.
    /// </summary>
    protected GameObject mJavaClass { get { return null; } set { } }
    /// <summary>
    /// SDK登录
    /// </summary>
    public virtual void Login() { }

    /// <summary>
    /// SDK切换账户
    /// </summary>
    public virtual void SwitchAccount() { }

    /// <summary>
    /// SDK退出游戏
    /// </summary>
    public virtual void ExitGame() {
        if (ULogPageManager.Instance != null)
        {
            ULogPageManager.Instance.Flush();
        }
        UPayment.Instance.paySDK.exitGame();
    }

    public virtual void OnGamePause() { }
}
internal class UBaiduSDKInstance : USDKInstance
{
    internal override void Init()
    {
       
    }

    public override void OnGamePause()
    {
           
    }
}
internal class UPPSSDKInstance : USDKInstance
{
    public override void Login()
    {
    }
}
internal class UQihooSDKInstance : USDKInstance
{
    internal override void Init()
    {
        
    }

    public override void Login()
    {
    }
}
internal class UAnZhiSDKInstance : USDKInstance
{
    internal override void Init()
    {
        
    }

    public override void Login()
    {
    }
}
internal class ULeTVSdkInstance : USDKInstance
{
    internal override void Init()
    {
    }

    public override void Login()
    {
    }

    public override void SwitchAccount()
    {
    }
}
internal class UMomoSDKInstance : USDKInstance
{
    internal override void Init()
    {
    }

    public override void Login()
    {
    }
}
