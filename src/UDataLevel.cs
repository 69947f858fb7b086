    /// <summary>
    /// Holds one level record as backing fields behind pass-through properties that store and
    /// return values without checks. InitValues passes each field to the inherited AddValue as a
    /// key/string pair, after the id and name from UDataBase. Each key's quoted string equals its
    /// property's name, including the capitalised "Decorate". Ints, floats and the single bool are
    /// converted with ToString, while string fields are passed through untouched.
    /// </summary>
    public class UDataLevel : UDataBase
    {
	/// <summary>
	/// Only the quoted string reaches AddValue; the identifier's suffix is a label and is never
	/// part of the key.
	/// </summary>
	public const string level_关卡 = "level";
	public const string specialLevel_特殊关 = "specialLevel";
	public const string npcLib_NPC库 = "npcLib";
	public const string foodLib_食物库 = "foodLib";
	public const string fixFood_固定菜品 = "fixFood";
	public const string sameFoodNum_食物连续不相同 = "sameFoodNum";
	public const string foodScreenNum_食物同频个数 = "foodScreenNum";
	public const string specialFood_特殊固定菜品 = "specialFood";
	public const string countLib_数量 = "countLib";
	public const string waveTime_出怪时间 = "waveTime";
	public const string interValTime_出怪时间区间 = "interValTime";
	public const string levelType_关卡类型 = "levelType";
	public const string lostCondition_失败的条件 = "lostCondition";
	public const string levelTarget_关卡条件 = "levelTarget";
	public const string section_关卡区间 = "section";
	public const string keyStar_金匙星级 = "keyStar";
	public const string keyDelockCnt_金钥匙解锁数 = "keyDelockCnt";
	public const string discardCnt_输的条件 = "discardCnt";
    public const string guideStep_新手引导步骤 = "guideStep";
    public const string storyId_剧情步骤 = "storyId";
    public const string levelPrefab_关卡的Prefab = "levelPrefab";
    public const string chapter_章节 = "chapter";
    public const string powerCost_体力消耗 = "powerCost";
    public const string levelBg_背景 = "levelBg";
    public const string desk_餐桌 = "desk";
    public const string Decorate_装饰方案 = "Decorate";
    public const string recordSkillID_推荐技能ID = "recordSkillID";
    public const string stuffSection_升级原料区间 = "stuffSection";
    /// <summary>
    /// With both ends included, 11000 through 11999 is a block of 1000 ids. This class never
    /// compares id against these constants.
    /// </summary>
    public const int MIN_ID = 11000;

    public const int MAX_ID = 11999;

	private int m_level;

	/// <summary>
	/// specialLevel is the only bool field in this class and is passed as "True" or "False".
	/// </summary>
	private bool m_specialLevel;

	private string m_npcLib;

	private string m_foodLib;

	private string m_fixFood;

	private int m_sameFoodNum;

	/// <summary>
	/// foodScreenNum is a string, unlike the int sameFoodNum. InitValues passes it without
	/// conversion, and no parsing of it happens in this class.
	/// </summary>
	private string m_foodScreenNum;

	private string m_specialFood;

	/// <summary>
	/// countLib, npcLib, foodLib, fixFood and specialFood are raw strings. No splitting or lookup
	/// of them happens here, so their internal format comes from the data source.
	/// </summary>
	private string m_countLib;

	/// <summary>
	/// waveTime and interValTime are the only float fields here, so they are the only values whose
	/// text depends on the current culture.
	/// </summary>
	private float m_waveTime;

	private float m_interValTime;

	private string m_levelType;

	private string m_lostCondition;

	private string m_levelTarget;

	private int m_section;

	private int m_keyStar;

	private int m_keyDelockCnt;

    private int m_discardCnt;

    private int m_guideStep;

    private int m_storyId;

    private string m_levelPrefab;

    private int m_chapter;

    private int m_powerCost;

    private string m_levelBg;

    private string m_desk;

    private string m_Decorate;

    private int m_recordSkillID;

    private int m_stuffSection;

    /// <summary>
    /// No setter validates its input. A negative powerCost or keyStar, or a null levelPrefab, is
    /// stored and later passed by InitValues exactly as given.
    /// </summary>
    public int level
    {
		get{ return m_level; }
		set{ m_level = value; }
    }

    public bool specialLevel
    {
		get{ return m_specialLevel; }
		set{ m_specialLevel = value; }
	}
	
	public string npcLib
    {
		get{ return m_npcLib; }
		set{ m_npcLib = value; }
    }

    public string foodLib
    {
		get{ return m_foodLib; }
		set{ m_foodLib = value; }
    }

    public string fixFood
    {
		get{ return m_fixFood; }
		set{ m_fixFood = value; }
    }

    public int sameFoodNum
    {
		get{ return m_sameFoodNum; }
		set{ m_sameFoodNum = value; }
    }

    public string foodScreenNum
    {
		get{ return m_foodScreenNum; }
		set{ m_foodScreenNum = value; }
    }

    public string specialFood
    {
		get{ return m_specialFood; }
		set{ m_specialFood = value; }
    }

    public string countLib
    {
		get{ return m_countLib; }
		set{ m_countLib = value; }
    }

    public float waveTime
    {
		get{ return m_waveTime; }
		set{ m_waveTime = value; }
    }

    public float interValTime
    {
		get{ return m_interValTime; }
		set{ m_interValTime = value; }
    }

    public string levelType
    {
		get{ return m_levelType; }
		set{ m_levelType = value; }
    }

    public string lostCondition
    {
		get{ return m_lostCondition; }
		set{ m_lostCondition = value; }
    }

    public string levelTarget
    {
		get{ return m_levelTarget; }
		set{ m_levelTarget = value; }
    }

    public int section
    {
		get{ return m_section; }
		set{ m_section = value; }
    }

    public int keyStar
    {
		get{ return m_keyStar; }
		set{ m_keyStar = value; }
    }

    public int keyDelockCnt
    {
		get{ return m_keyDelockCnt; }
		set{ m_keyDelockCnt = value; }
	}

    public int discardCnt 
    {
        get { return m_discardCnt; }
        set { m_discardCnt = value; }
    }

    public int guideStep
    {
        get { return m_guideStep; }
        set { m_guideStep = value; }
    }

    public int storyId
    {
        get { return m_storyId; }
        set { m_storyId = value; }
    }

    public string levelPrefab
    {
        get { return m_levelPrefab; }
        set { m_levelPrefab = value; }
    }

    public int chapter
    {
        get { return m_chapter; }
        set { m_chapter = value; }
    }

    public int powerCost
    {
        get { return m_powerCost; }
        set { m_powerCost = value; }
    }

    public string levelBg
    {
        get { return m_levelBg; }
        set { m_levelBg = value; }
    }

    public string desk
    {
        get { return m_desk; }
        set { m_desk = value; }
    }

    public string Decorate
    {
        get { return m_Decorate; }
        set { m_Decorate = value; }
    }

    public int recordSkillID
    {
        get { return m_recordSkillID; }
        set { m_recordSkillID = value; }
    }

    public int stuffSection
    {
        get { return m_stuffSection; }
        set { m_stuffSection = value; }
    }

    /// <summary>
    /// Makes 30 AddValue calls: id, name, then the 28 level fields in declaration order. A field
    /// that was never set is passed as its default, so chapter becomes "0" and levelBg is passed as
    /// null.
    /// </summary>
    public override void InitValues()
	{
		AddValue("id", id.ToString());
		AddValue("name", name);
		AddValue(level_关卡, level.ToString());
		AddValue(specialLevel_特殊关, specialLevel.ToString());
		AddValue(npcLib_NPC库, npcLib);
		AddValue(foodLib_食物库, foodLib);
		AddValue(fixFood_固定菜品, fixFood);
		AddValue(sameFoodNum_食物连续不相同, sameFoodNum.ToString());
		AddValue(foodScreenNum_食物同频个数, foodScreenNum);
		AddValue(specialFood_特殊固定菜品, specialFood);
		AddValue(countLib_数量, countLib);
		// A waveTime of 2.5 becomes "2.5" or "2,5" depending on the current culture's decimal
		// separator.
		AddValue(waveTime_出怪时间, waveTime.ToString());
		AddValue(interValTime_出怪时间区间, interValTime.ToString());
		AddValue(levelType_关卡类型, levelType);
		AddValue(lostCondition_失败的条件, lostCondition);
		AddValue(levelTarget_关卡条件, levelTarget);
		AddValue(section_关卡区间, section.ToString());
		AddValue(keyStar_金匙星级, keyStar.ToString());
		AddValue(keyDelockCnt_金钥匙解锁数, keyDelockCnt.ToString());
		AddValue(discardCnt_输的条件, discardCnt.ToString());
        AddValue(guideStep_新手引导步骤, guideStep.ToString());
        AddValue(storyId_剧情步骤, storyId.ToString());
        AddValue(levelPrefab_关卡的Prefab, levelPrefab);
        AddValue(chapter_章节, chapter.ToString());
        AddValue(powerCost_体力消耗, powerCost.ToString());
        AddValue(levelBg_背景, levelBg);
        AddValue(desk_餐桌, desk);
        AddValue(Decorate_装饰方案, Decorate);
        AddValue(recordSkillID_推荐技能ID, recordSkillID.ToString());
        AddValue(stuffSection_升级原料区间, stuffSection.ToString());
    }
}
