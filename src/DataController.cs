/*
 * Holds game-wide settings as a persistent singleton. Awake registers the instance and keeps it
 * across scene loads, and Start then hands ConfirmPay to the SDK as its purchase-confirmation
 * handler. Most getters in the config region go through GetIntParam or GetBoolParam, which return
 * the caller's default unless a parsed integer replaces it, with booleans treating values above
 * zero as true. A shared render texture is created on demand by initRender and read through
 * m_render.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DataController : MonoBehaviour
{
    public const int CurVerCode = 2;

    /// <summary>
    /// Set in Awake. If a second instance wakes, it overwrites this reference.
    /// </summary>
    public static DataController instance;//单例对象

    int gameTimes;//游戏次数
    /// <summary>
    /// 游戏次数  的属性变量
    /// </summary>
    public int GameTimes { get => gameTimes; set { gameTimes = value;} }

    /// <summary>
    /// Null until initRender runs, and read-only from outside through m_render.
    /// </summary>
    public RenderTexture _render;

    private void Awake()
    {
        instance = this;//初始化
        // Keeps this object, and so the singleton reference, valid after scene changes.
        DontDestroyOnLoad(gameObject);//过场景不销毁

        // With multi-touch off, only one touch is reported at a time, so the UI can't receive
        // simultaneous taps.
        Input.multiTouchEnabled = false;//限制同时点击
    }

    /// <summary>
    /// Returns the first non-NULL pay position in list order, as its int value. An empty list, or
    /// one where every entry maps to NULL, yields (int)PayPosCustom.NULL.
    /// </summary>
    int callback_paypos(List<string> list)//内购点转换
    {
        PayPosCustom index = PayPosCustom.NULL;
        for (int i = 0; i < list.Count; i++)
        {
            index = callback_temp(list[i]);
            if (index != PayPosCustom.NULL)
                break;
        }

        return (int)index;
    }
    /// <summary>
    /// 内购点转换
    /// </summary>
    /// <param name="tmp"></param>
    /// <returns></returns>
    PayPosCustom callback_temp(string tmp)
    {
        PayPosCustom i = PayPosCustom.NULL;

        return i;
    }

    /// <summary>
    /// 消费弹窗点击动作
    /// </summary>
    /// <param name="itemId"></param>
    /// <param name="count"></param>
    /// <param name="chargeId"></param>
    /// <param name="moeny"></param>
    /// <param name="message"></param>
    /// <param name="callback"></param>
    void ConfirmPay(int itemId, int count, int chargeId, float moeny, string message, System.Action<bool> callback)
    {
        string coinName = ULanguageManager.GetString("coin");
        string diamondName = ULanguageManager.GetString("diamond");
        // Item id 1 picks the coin video type and any other id picks diamond. That type chooses
        // which currency name is appended to the Free button label.
        TypeVideo videoType = itemId == 1 ? TypeVideo.Coin : TypeVideo.Diamond;
        ConfirmUI.Show(ULanguageManager.GetString("Hint"), message, "Tick to buy", ULanguageManager.GetString("OK"),
            ULanguageManager.GetString("Free") + (videoType == TypeVideo.Diamond ? diamondName : coinName), isOk =>
            {
                // The caller's callback receives the user's choice before the dialog is hidden.
                callback.Invoke(isOk);

                ConfirmUI.Hide();
            }, false, false, -1000, videoType);
    }

    public void Start()
    {
        // Start runs after Awake, so the singleton already exists when the SDK receives
        // ConfirmPay.
        SDKSupport.initSDK(ConfirmPay);
    }
    public RenderTexture m_render
    {
        get
        {
            return _render;
        }
    }
    public void initRender()
    {
        // Allocates only once, so repeated calls keep the same texture. GetTemporary takes a
        // 480x480 texture with a 16-bit depth buffer from Unity's temporary pool.
        if (_render == null)
        {
            _render = RenderTexture.GetTemporary(480, 480, 16, RenderTextureFormat.ARGB1555);
        }
    }
    public void SaveGameData(bool isGameEquipment = false, bool isGamePet = false)
    {
    }
    #region 配置表
    public int getMainPageJumpRate(int defaultRate)
    {
        string jumpRateStr = "";
        int jumpRate = -1;
        // A string that parses as an integer overrides the caller's default. Otherwise the default
        // comes back unchanged, and the same pattern repeats in the getters below.
        if (int.TryParse(jumpRateStr, out jumpRate))
        {
            defaultRate = jumpRate;
        }
        return defaultRate;
    }
    public bool GetIsShowCloseInJumpPage(bool defaultVal = true)
    {

        string closeStr = "";
        int closeRateInt = -1;
        if (int.TryParse(closeStr, out closeRateInt))
        {
            // Any positive integer means true, and zero or a negative value means false.
            defaultVal = closeRateInt > 0;
        }
        return defaultVal;

    }
    public int GetShowCloseButtonTime(int deaultTime = 3)
    {
        string str = "";
        int time = -1;
        if (int.TryParse(str, out time))
        {
            deaultTime = time;
        }
        return deaultTime;
    }
    public int GetJumpPageShowTimes(int defaultTimes = 6)
    {
        string str = "";
        int time = -1;
        if (int.TryParse(str, out time))
        {
            defaultTimes = time;
        }
        return defaultTimes;
    }
    public bool GetShowFingerInButton(bool defaultVal = false)
    {
        string str = "";
        int res = -1;
        if (int.TryParse(str, out res))
        {
            defaultVal = res > 0;
        }
        return defaultVal;
    }
    /// <summary>
    /// 玩家复活次数最大值
    /// </summary>
    public int GetResurrectMax(int deaultVal = 50)
    {
        string str = "";
        int res = -1;
        if (int.TryParse(str, out res))
        {
            deaultVal = res;
        }
        return deaultVal;

    }
    public bool GetCloseAllColliderInVIPUI(bool defaultVal = false)
    {
        string str = "";
        int res = -1;
        if (int.TryParse(str, out res))
        {
            defaultVal = res > 0;
        }
        return defaultVal;
    }
    /// <summary>
    /// 是否显示试玩按钮
    /// </summary>
    /// <param name="level"></param>
    /// <returns></returns>
    public bool GetIsTryShowButtonInLevelDescPanel(int level)
    {
        // Levels 5 and above show the button, and level 4 and below don't.
        if (level > 4) return true;
        else return false;
    }
    public BackBtnType GetBackBtnType()
    {
        // The config integer is cast straight to the enum, so the default 0 becomes BackBtnType's
        // zero-valued member.
        return (BackBtnType)GetIntParam("backBtnType", 0);
    }
    /// <summary>
    /// 改变按钮
    /// 位置是否改变
    /// </summary>
    /// <returns></returns>
    public bool ChangeButtonPosition(bool defaultVal = true)
    {
        return false;
    }
    public bool isShowFinger()
    {
        return GetBoolParam("showFinger", false);
    }
    /// <summary>
    /// 改变播放按钮的位置实际（次数）
    /// </summary>
    /// <returns></returns>
    public int ChangeButtonAfterTimes(int defaultVal = 5)
    {
        return GetIntParam("changeBtnPositionAfterTime", defaultVal);
    }
    /// <summary>
    /// 是否显示玩家升级提示
    /// </summary>
    /// <returns></returns>
    public bool ShowPlayerLevelUp(bool defaultVal = true)
    {
        return GetBoolParam("ShowLevelUp", defaultVal);
    }
    public bool ShowDropBox(bool defaultVal = false)
    {
        return GetBoolParam("showDropBox", defaultVal);
    }
    /// <summary>
    /// 获取显示第几个国家的邀请码
    /// </summary>
    public int GetCountryInvitation()
    {
        int showCountry = GetIntParam("country_invitation", 1) + 2000;
        return 2000;
    }
    public int GetFishCount()
    {
        return GetIntParam("play_fish_count", 5);
    }
    /// <summary>
    /// 获取国家的邀请码个数
    /// </summary>
    public int GetCountryInvitationCount(int i)
    {
        int[] defaultCounts = new int[] { 7, 20, 5, 6, 4, 2, 6 };
        // Indexed by i - 2000, so i must be 2000 to 2006. For example, i = 2001 reads key
        // country_invitation_count_1 with default 20. Any other i throws IndexOutOfRangeException.
        return GetIntParam("country_invitation_count_" + (i - 2000), defaultCounts[i - 2000]);
    }
    public int GetRandomSkinRateInMain()
    {
        // The default comes from a public field, so a value set on this component in the Inspector
        // changes it.
        return GetIntParam("randomSkinInMain", defaultRandomSkinRate);
    }
    public int GetRandomRatePackageInMain()
    {
        return GetIntParam("randomPackageInMain", defaultRandomPackageRateInMain);
    }
    /// <summary>
    /// 获取配置表布尔型 
    /// </summary>
    bool GetBoolParam(string key, bool defaultVal)
    {
        string str = "";
        int res = -1;
        // Shared by isShowFinger, ShowPlayerLevelUp and ShowDropBox, each of which passes its own
        // default.
        if (int.TryParse(str, out res))
        {
            defaultVal = res > 0;
        }
        return defaultVal;

    }
    /// <summary>
    /// 获取配置表整数
    /// </summary>
    /// <param name="key"></param>
    /// <param name="deaultVal"></param>
    /// <returns></returns>
    public int GetIntParam(string key, int deaultVal)
    {
        string str = "";
        int res = -1;
        // Backs GetBackBtnType, ChangeButtonAfterTimes, GetFishCount, GetCountryInvitationCount
        // and the random-rate getters.
        if (int.TryParse(str, out res))
        {
            deaultVal = res;
        }
        return deaultVal;

    }
    /// <summary>
    /// 获取配置表string
    /// </summary>
    /// <param name="key"></param>
    /// <param name="defaultVal"></param>
    /// <returns></returns>
    public string GetStringParam(string key, string defaultVal)
    {
        return defaultVal;
    }
    #endregion
    public void initGameData()
    {

    }
    /// <summary>
    /// 使用验证码
    /// </summary>
    public bool UseValidateUI()
    {
        return true;
    }
    public string GetBuyButtonText()
    {
        // UseValidateUI decides which localization key labels the buy button.
        if (UseValidateUI())
        {
            return ULanguageManager.GetString("购 买");
        }
        else
        {
            return ULanguageManager.GetString("解 锁");
        }
    }
    /// <summary>
    /// Defaults passed to GetIntParam by GetRandomSkinRateInMain and GetRandomRatePackageInMain.
    /// </summary>
    public int defaultRandomSkinRate = 30;
    public int defaultRandomPackageRateInMain = 50;
    public int FightValue = 10;
    public bool isDebug=false;
    /// <summary>
    /// Static, so a single value is shared by every DataController instance.
    /// </summary>
    public static bool s_isShowWing = false;
}
