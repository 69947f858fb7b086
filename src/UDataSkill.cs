
/// <summary>
/// Holds one skill record: level cap, text and art names, effect and buff numbers, and links to a
/// level, an item and a type. InitValues hands every field to AddValue in declaration order.
/// Numbers are converted with ToString, and strings are passed as they are. Unlike the role and
/// shop records, no field here is parsed into an array. Ids span 2000 to 2999.
/// </summary>
public class UDataSkill : UDataBase
{
    #region List parames
    public const string maxLevel_技能最大等级 = "maxLevel";
    public const string namePic_技能名称图 = "namePic";
    public const string describe_技能描述 = "describe";
    public const string effectVal_效果值 = "effectVal";
    public const string levelOpen_技能开放关卡 = "levelOpen";
    public const string levelExp_升级经验 = "levelExp";
    public const string initTime_初始次数 = "initTime";
    public const string hurtRate_hurtRate = "hurtRate";
    public const string addHp_添加血量 = "addHp";
    public const string buffId_BuffID = "buffId";
    public const string buffTarget_buffTarget = "buffTarget";
    public const string bufferRound_bufferRound = "bufferRound";
    public const string buffRatio_buffRatio = "buffRatio";
    public const string icon_技能Logo = "icon";
    public const string itemId_itemID = "itemId";
    public const string skillType_技能类型 = "skillType";

    #endregion

    #region Fields and Properties

    private int m_maxLevel;
    public int maxLevel
    {
        get { return m_maxLevel; }
        set { m_maxLevel = value; }
    }

    private string m_namePic;
    public string namePic
    {
        get { return m_namePic; }
        set { m_namePic = value; }
    }

    private string m_describe;
    public string describe
    {
        get { return m_describe; }
        set { m_describe = value; }
    }

    /// <summary>
    /// effectVal is a float, so its text depends on the current culture when ToString runs.
    /// </summary>
    private float m_effectVal;
    public float effectVal
    {
        get { return m_effectVal; }
        set { m_effectVal = value; }
    }

    private int m_levelOpen;
    public int levelOpen
    {
        get { return m_levelOpen; }
        set { m_levelOpen = value; }
    }

    /// <summary>
    /// levelExp is held as plain text rather than a number or an array, so whatever it contains
    /// reaches AddValue unchanged.
    /// </summary>
    private string m_levelExp;
    public string levelExp
    {
        get { return m_levelExp; }
        set { m_levelExp = value; }
    }

    private int m_initTime;
    public int initTime
    {
        get { return m_initTime; }
        set { m_initTime = value; }
    }

    /// <summary>
    /// hurtRate and buffRatio are ints, so they hold whole numbers only; a value such as 1.5 cannot
    /// be stored.
    /// </summary>
    private int m_hurtRate;
    public int hurtRate
    {
        get { return m_hurtRate; }
        set { m_hurtRate = value; }
    }

    private int m_addHp;
    public int addHp
    {
        get { return m_addHp; }
        set { m_addHp = value; }
    }

    private int m_buffId;
    public int buffId
    {
        get { return m_buffId; }
        set { m_buffId = value; }
    }

    private int m_buffTarget;
    public int buffTarget
    {
        get { return m_buffTarget; }
        set { m_buffTarget = value; }
    }

    private int m_bufferRound;
    public int bufferRound
    {
        get { return m_bufferRound; }
        set { m_bufferRound = value; }
    }

    private int m_buffRatio;
    public int buffRatio
    {
        get { return m_buffRatio; }
        set { m_buffRatio = value; }
    }

    /// <summary>
    /// icon is a float here, not a string as in the role record, so AddValue receives number text;
    /// for example 3 gives "3".
    /// </summary>
    private float m_icon;
    public float icon
    {
        get { return m_icon; }
        set { m_icon = value; }
    }

    private int m_itemId;
    public int itemId
    {
        get { return m_itemId; }
        set { m_itemId = value; }
    }

    private int m_skillType;
    public int skillType
    {
        get { return m_skillType; }
        set { m_skillType = value; }
    }

    #endregion
    public const int MIN_ID = 2000;
    public const int MAX_ID = 2999;


    #region initialize

    /// <summary>
    /// id and name come from the base class and use literal keys, while every other entry uses this
    /// class's key constants.
    /// </summary>
    public override void InitValues()
    {
        AddValue("id", id.ToString());
        AddValue("name", name);
        AddValue(maxLevel_技能最大等级, maxLevel.ToString());
        AddValue(namePic_技能名称图, namePic);
        AddValue(describe_技能描述, describe);
        AddValue(effectVal_效果值, effectVal.ToString());
        AddValue(levelOpen_技能开放关卡, levelOpen.ToString());
        AddValue(levelExp_升级经验, levelExp);
        AddValue(initTime_初始次数, initTime.ToString());
        AddValue(hurtRate_hurtRate, hurtRate.ToString());
        AddValue(addHp_添加血量, addHp.ToString());
        AddValue(buffId_BuffID, buffId.ToString());
        AddValue(buffTarget_buffTarget, buffTarget.ToString());
        AddValue(bufferRound_bufferRound, bufferRound.ToString());
        AddValue(buffRatio_buffRatio, buffRatio.ToString());
        AddValue(icon_技能Logo, icon.ToString());
        AddValue(itemId_itemID, itemId.ToString());
        AddValue(skillType_技能类型, skillType.ToString());
    }
    #endregion
}
