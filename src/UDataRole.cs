
/// <summary>
/// Holds one role record: art and audio names, a free-video count, a skill list, and combat stats
/// that each come with a growth value. InitValues feeds every field to AddValue under its key
/// constant, in declaration order. It also rebuilds the public int array skillBox from the private
/// raw text _s_skillBox through ParseToIntArray. For that reason the raw text must be set before
/// InitValues runs, and the array is replaced on each call. Ids span 1000 to 1999.
/// </summary>
public class UDataRole : UDataBase
{
    #region List parames
    public const string icon_角色Logo = "icon";
    public const string roleModel_模型名称 = "roleModel";
    public const string videoTime_免费视频次数 = "videoTime";
    public const string skillBox_角色技能 = "skillBox";
    public const string describe_角色描述 = "describe";
    public const string attack_攻击力 = "attack";
    public const string attackInc_攻击力成长值 = "attackInc";
    public const string hp_血量 = "hp";
    public const string hpInc_血量成长值 = "hpInc";
    public const string defence_防御力 = "defence";
    public const string defenceInc_防御力成长值 = "defenceInc";
    public const string dodge_闪避能力 = "dodge";
    public const string dodgeInc_闪避能力成长值 = "dodgeInc";
    public const string critChance_致命一击 = "critChance";
    public const string critChanceInc_致命一击成长值 = "critChanceInc";
    public const string skillAudio_释放技能音效 = "skillAudio";
    public const string enterAudio_出场音效 = "enterAudio";
    public const string idleAudio_待机音效 = "idleAudio";
    public const string levelAudio_升级音效 = "levelAudio";

    #endregion

    #region Fields and Properties

    private string m_icon;
    public string icon
    {
        get { return m_icon; }
        set { m_icon = value; }
    }

    private string m_roleModel;
    public string roleModel
    {
        get { return m_roleModel; }
        set { m_roleModel = value; }
    }

    private int m_videoTime;
    public int videoTime
    {
        get { return m_videoTime; }
        set { m_videoTime = value; }
    }

    /// <summary>
    /// Keeps the skill list as unparsed text. It is private, so callers outside the class read the
    /// parsed skillBox instead, and skillBox is always derived from this value.
    /// </summary>
    private string m__s_skillBox;
    private string _s_skillBox
    {
        get { return m__s_skillBox; }
        set { m__s_skillBox = value; }
    }

    /// <summary>
    /// InitValues overwrites this array with the result of ParseToIntArray, so an array assigned
    /// through the setter is lost on the next InitValues call.
    /// </summary>
    private int[] m__skillBox;
    public int[] skillBox
    {
        get { return m__skillBox; }
        set { m__skillBox = value; }
    }

    private string m_describe;
    public string describe
    {
        get { return m_describe; }
        set { m_describe = value; }
    }

    /// <summary>
    /// Most stats are floats, but hp and hpInc are ints. Float stats reach AddValue through
    /// ToString, which formats with the current culture, so 1.5 may become "1,5" under some
    /// cultures.
    /// </summary>
    private float m_attack;
    public float attack
    {
        get { return m_attack; }
        set { m_attack = value; }
    }

    private float m_attackInc;
    public float attackInc
    {
        get { return m_attackInc; }
        set { m_attackInc = value; }
    }

    /// <summary>
    /// Health and its growth value are whole numbers, so a growth such as 2.5 cannot be held here.
    /// </summary>
    private int m_hp;
    public int hp
    {
        get { return m_hp; }
        set { m_hp = value; }
    }

    private int m_hpInc;
    public int hpInc
    {
        get { return m_hpInc; }
        set { m_hpInc = value; }
    }

    private float m_defence;
    public float defence
    {
        get { return m_defence; }
        set { m_defence = value; }
    }

    private float m_defenceInc;
    public float defenceInc
    {
        get { return m_defenceInc; }
        set { m_defenceInc = value; }
    }

    private float m_dodge;
    public float dodge
    {
        get { return m_dodge; }
        set { m_dodge = value; }
    }

    private float m_dodgeInc;
    public float dodgeInc
    {
        get { return m_dodgeInc; }
        set { m_dodgeInc = value; }
    }

    private float m_critChance;
    public float critChance
    {
        get { return m_critChance; }
        set { m_critChance = value; }
    }

    private float m_critChanceInc;
    public float critChanceInc
    {
        get { return m_critChanceInc; }
        set { m_critChanceInc = value; }
    }

    private string m_skillAudio;
    public string skillAudio
    {
        get { return m_skillAudio; }
        set { m_skillAudio = value; }
    }

    private string m_enterAudio;
    public string enterAudio
    {
        get { return m_enterAudio; }
        set { m_enterAudio = value; }
    }

    private string m_idleAudio;
    public string idleAudio
    {
        get { return m_idleAudio; }
        set { m_idleAudio = value; }
    }

    private string m_levelAudio;
    public string levelAudio
    {
        get { return m_levelAudio; }
        set { m_levelAudio = value; }
    }

    #endregion
    /// <summary>
    /// The range from 1000 to 1999 holds 1000 ids. Nothing in this class checks id against these
    /// bounds.
    /// </summary>
    public const int MIN_ID = 1000;
    public const int MAX_ID = 1999;


    #region initialize

    public override void InitValues()
    {
        AddValue("id", id.ToString());
        AddValue("name", name);
        AddValue(icon_角色Logo, icon);
        AddValue(roleModel_模型名称, roleModel);
        AddValue(videoTime_免费视频次数, videoTime.ToString());
        // The raw text is registered under the literal key "_s_skillBox" rather than
        // skillBox_角色技能. Only the text, not the parsed array, is handed to AddValue.
        AddValue("_s_skillBox", _s_skillBox);
        // Parsing reads the same _s_skillBox value that was just registered. If _s_skillBox was
        // never assigned, ParseToIntArray receives null.
        skillBox = ParseToIntArray(_s_skillBox);
        AddValue(describe_角色描述, describe);
        AddValue(attack_攻击力, attack.ToString());
        AddValue(attackInc_攻击力成长值, attackInc.ToString());
        AddValue(hp_血量, hp.ToString());
        AddValue(hpInc_血量成长值, hpInc.ToString());
        AddValue(defence_防御力, defence.ToString());
        AddValue(defenceInc_防御力成长值, defenceInc.ToString());
        AddValue(dodge_闪避能力, dodge.ToString());
        AddValue(dodgeInc_闪避能力成长值, dodgeInc.ToString());
        AddValue(critChance_致命一击, critChance.ToString());
        AddValue(critChanceInc_致命一击成长值, critChanceInc.ToString());
        AddValue(skillAudio_释放技能音效, skillAudio);
        AddValue(enterAudio_出场音效, enterAudio);
        AddValue(idleAudio_待机音效, idleAudio);
        AddValue(levelAudio_升级音效, levelAudio);
    }
    #endregion
}
