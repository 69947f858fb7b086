/*
 * Picks the channel SDK from the lowercased scriptDefineSymbol, stores it in sdkInstance, and sets
 * the matching channel in USDKUtils.UCommon.curChannel. Instance returns the component registered
 * in Awake, finds one in the scene, or creates an "SDKManager" object. GetChannelSymbol maps a
 * channel back to a name whose lowercase form matches Initialize's cases.
 */
using UnityEngine;

public class USDKManager : MonoBehaviour
{
    static USDKManager instance;
    public static USDKManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<USDKManager>();
                if (instance == null)
                {
                    instance = new GameObject("SDKManager").AddComponent<USDKManager>();
                }
            }
            return instance;
        }
    }

    public USDKInstance sdkInstance;
    internal void Initialize()
    {
        USDKFactory factory = new USDKFactory();
        DortanorLog.Error("scriptDefineSymbol==="+scriptDefineSymbol);
        // Matching ignores case, so "LeTV" and "LETV" both select LeTV. Any unmatched value,
        // including the default "", gets the base instance and the 默认 channel. A null symbol
        // throws here.
        switch (scriptDefineSymbol.ToLower())
        {
        case "baidu":
            sdkInstance = factory.CreateSDKInstance(USDKType.Baidu);
            USDKUtils.UCommon.curChannel = UGameChannel.百度;
            break;
        case "qihoo":
            sdkInstance = factory.CreateSDKInstance(USDKType.Qihoo);
            USDKUtils.UCommon.curChannel = UGameChannel.奇虎360;
            break;
           case "letv":
            sdkInstance = factory.CreateSDKInstance(USDKType.LeTV);
            USDKUtils.UCommon.curChannel = UGameChannel.乐视;
            break;
        case "pps":
            sdkInstance = factory.CreateSDKInstance(USDKType.PPS);
            USDKUtils.UCommon.curChannel = UGameChannel.PPS;
            break;
        case "anzhi":
            sdkInstance = factory.CreateSDKInstance(USDKType.AnZhi);
            USDKUtils.UCommon.curChannel = UGameChannel.安智包;
            break;
            case "momo":
            sdkInstance = factory.CreateSDKInstance(USDKType.Momo);
            USDKUtils.UCommon.curChannel = UGameChannel.陌陌包;
            break;
        default:
            sdkInstance = factory.CreateSDKInstance(USDKType.None);
            USDKUtils.UCommon.curChannel = UGameChannel.默认;
            break;
        }
        // On other platforms the instance and channel are still set, but Init is not called.
        if (Application.platform == RuntimePlatform.Android)
        {
            sdkInstance.Init();
        }
    }


    void Awake()
    {
        DontDestroyOnLoad(gameObject);
        instance = this;
    }

    public string GetChannelSymbol(UGameChannel type)
    {
        switch (type)
        {
            case UGameChannel.PPS:
                return "PPS";
            case UGameChannel.安智包:
                return "AnZhi";
            case UGameChannel.百度:
                return "Baidu";
            case UGameChannel.陌陌包:
                return "Momo";
            case UGameChannel.奇虎360:
                return "Qihoo";
                case UGameChannel.乐视:
                return "LeTV";
            // Channels without a symbol, such as 默认, map to "", which Initialize sends to its
            // default case.
            default:
            return "";
        }
    }

    public string scriptDefineSymbol = "";
    public bool lowDevice = false;
}
