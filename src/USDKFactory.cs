/// <summary>
/// Maps a USDKType to its USDKInstance subclass. Any other value, including USDKType.None, gets a
/// plain USDKInstance, whose hooks do nothing except ExitGame.
/// </summary>
class USDKFactory
{
    public USDKInstance CreateSDKInstance(USDKType type)
    {
        switch (type)
        {
            case USDKType.Qihoo:
                return new UQihooSDKInstance();
            case USDKType.Baidu:
                return new UBaiduSDKInstance();
            case USDKType.PPS:
                return new UPPSSDKInstance();
            case USDKType.AnZhi:
                return new UAnZhiSDKInstance();
            case USDKType.Momo:
                return new UMomoSDKInstance();
            case USDKType.LeTV:
                return new ULeTVSdkInstance();
            default:
                return new USDKInstance();
        }
    }
}
