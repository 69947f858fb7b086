/// <summary>
/// Shared enums and callback delegates used by the game's UI, level, NPC, guide and shop code.
/// Several enums pin explicit integer values, so their members work as stable numeric keys rather
/// than just labels. For example, UseItemUI casts eItemType to int to look up stage data, and it
/// uses the same value to choose which sub-panel is visible. LevelLostCondition is mapped member by
/// member to localization keys there too.
/// </summary>
public enum BackBtnType
{
    Close,
    Back_Trans,
    Back,
}
public enum BuyPageId
{
    /// <summary>
    /// Values are explicit and skip 2 and 3, so each page keeps its number even if members are
    /// added or reordered.
    /// </summary>
    shopUI = 1,
    RoleUI = 4,
    MenuUI = 5,
    BuyUI = 6,
    LevelInfoUI = 7,
    LevelUp = 8,
    FailUI = 9,
    TaskUI = 10,
    BuyPowerUI = 11,
}
[System.Serializable]
public delegate bool CallBack_Bool_V();
public delegate void CallBack_Void_B(bool isOk);//对话框回调可以接受一个bool类型
/// <summary>
/// Receives the bool dialog callback as its argument, so the receiver decides when and with what
/// result to answer.
/// </summary>
public delegate void CallBack_Void_callbackVB(CallBack_Void_B callbackVb);//回调

public enum FoodState
{
    Complete,//制作完成
    Fly,//飞
    unfinished,
}
public enum FoodType
{
    oneFood = 1,
    twoFood,
    threeFood,
}
public enum GameStateType
{
    NONE, Enter, Running, Pause, Over
}
public enum GuideOpenCondition
{
    /// <summary>
    /// Starts at 1, so a default zero value matches no member.
    /// </summary>
    foodSuccess = 1,
}
public enum GuideRecordType
{
    None,
    Record,
    Win,
}
public enum GuideType
{
    NONE = 0,
    TextGuide,       //文字引导
    ButtonGuide,        //按钮引导
    DoubleHit,        //双击    
    FoodRipe   //食物熟
}
public enum LevelLostCondition
{
    None,
    StickNum,//打翻食物到达个数
    DiscardNum,//扔垃圾桶食物到达个数
    NPCAngerNum,//愤怒顾客累计到达人数
    NPCAngerLeaveNum,//愤怒顾客离开到达人数
}
public enum LevelWinCondition
{
    None,
    GoldNum,//赚取金币
    FavorNum,//获取好评数
    OrderNum,//完成订单数
}
/// <summary>
/// The numbers do not follow declaration order: Back is 0 even though it is listed second.
/// </summary>
public enum NPCLayer
{
    Enter = 1,
    Back = 0,
    Wait = 2,

}
/// <summary>
/// NPC状态
/// </summary>
public enum NPCState
{
    NONE,
    ENTER,//进入场景
    WAIT,//正在等待
    AngerWait,//愤怒等待
    AngerLeave,//愤怒离开
    happyLeave,//开心离开
    GetFood,//拿到食物了
}
public enum PayPosCustom
{
    NULL,
    /// <summary>
    /// NULL takes the implicit 0, so RoleUI is the only non-zero position.
    /// </summary>
    RoleUI = 1
}
public enum SceneRate
{
    Normal,
    Scene21,
    Scene43
}
public enum SkillType
{
    NONE,
    Reduce_MackFood,
    Add_WaitTime,
    Add_FoodStick,
    DoubleGold
}
public enum SpineAnimName
{
    walk,stand
}
public enum StoryOpenCondition
{
    NONE = 0,
    chapterOpen,
    levelOpen,
    chapterLockOpen,
}
public enum StuffItemState
{
    NONE = 0,
    MAKE_TIME,
    COMPLETE,
    FAIL_TIME,
    DISUSE
}
public enum StuffModelType
{
    /// <summary>
    /// The first member is pinned to 0, and the following six members take 1 to 6 in order.
    /// </summary>
    空 = 0, 单品, 多个单品, 单品多个, 特殊单品多个, 单品自动分发, 纯展示
}
public enum StuffTimeModelType
{
    MAKE, FAIL
}
public enum TaskType
{
    NONE = 0,
    Level_Gold = 1,
    Level_Favor = 2,
    Level_Order = 3,
    Skill_DoubleGold = 4,//双倍金币技能
    Skill_Time = 5,//活力活动增加时间技能
    Skill_Pot = 6,//一锅多食技能
    Skill_Second = 7,//时间不足技能
    Challenge = 8,
    LevelUpTimes = 9,


}
public enum TypeButtonPay
{
    None,
    Unlock,
    Upgrade,
    Reborn,
    QuickUpgrade,
    QuickReborn
}
public enum TypeChannel
{
    Type360,
}
/// <summary>
/// 视频类型
/// </summary>
public enum TypeVideo
{
    None,
    /// <summary>
    /// 获取钻石
    /// </summary>
    Diamond,
    /// <summary>
    /// 获取金币
    /// </summary>
    Coin,
}
public enum UIConditionType
{
    NONE = 0,
    LevelType = 1,
    LevelUpType = 2,
}
/// <summary>
/// Negative and positive values sit in separate ranges. The win screens for levels 1 to 10 take
/// consecutive values 3 to 12.
/// </summary>
public enum VideoType
{
    WinUI = -1,//胜利界面最终 不用
    计费不足提示框 = -2,//不用
    LevelUpUI = -3,
    购买提示界面 = -4,//不用
    购买界面 = -5,//不用
    看视频获取光头强 = -6,//观看视频免费兑换光头强 不用
    观看视频免费升级 = -7,//升级界面最终 不用
    观看视频获取免费钻石时间道具 = -8, //观看视频免费获得时间道具 不用
    关卡视频获取体力 = -9,//不用

    角色界面 = 1,//角色界面最终
    关卡界面 = 2,//检查任务界面最终
    赢结算界面关卡1 = 3,
    赢结算界面关卡2 = 4,
    赢结算界面关卡3 = 5,
    赢结算界面关卡4 = 6,
    赢结算界面关卡5 = 7,
    赢结算界面关卡6 = 8,
    赢结算界面关卡7 = 9,
    赢结算界面关卡8 = 10,
    赢结算界面关卡9 = 11,
    赢结算界面关卡10 = 12,
    剩余赢余结算界面 = 13,
    无尽关卡赢的界面 = 14,
}
/// <summary>
/// The numbering starts at 1 and is passed as an int to DataManagerShop.GetStageDataByType, so
/// renumbering changes which stage data is loaded.
/// </summary>
public enum eItemType
{
    TIME_NotEnough = 1,
    Target_NotEnought,
    ConditionFail,
    Power,
    Challenge,
}
public enum eServerDataType
{
    NONE = 0,
    levelType = 1,
    failCondition = 2,
    levelCondition = 3,

}
public enum elevelType
{
    /// <summary>
    /// Starts at 1, with no zero member.
    /// </summary>
    NpcCnt = 1,
    levelTime = 2,
}
