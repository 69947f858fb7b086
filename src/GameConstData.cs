/// <summary>
/// Holds constants used elsewhere: the UI, FX and music audio path names, a 0.8 rate, and
/// whole-number counts and an id. The comments beside each one describe them.
/// </summary>
public class GameConstData
{
    // 操作音效
    public const string UIAudioPath = "UI";
    public const string FXAudioPath = "FX";
    public const string MusicAduioPath = "Music";
    public const float specialRate = 0.8f;
    public const int singleFoodCnt = 2;
    // 最大可以双击
    public const int maxDoubleHit = 5;
    // 展示广告双倍奖励时间
    public const int ShowDoubleAward = 60;
    // 3次下调
    public const int guideNpcTime = 3;
    // 10次
    public const int specialGuide6 = 10;

    public const int foodStick = 5;

    // 玩7次
    public const int specialGuide7 = 7;

    // 世界关卡，保证不同
    public const int specialLevelStoryId = 990;
}
