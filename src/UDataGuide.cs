/// <summary>
/// Holds one guide-step record as typed fields behind plain get/set properties, and InitValues
/// passes every field to the inherited AddValue as a key and a string. Each key constant's quoted
/// string equals the name of the property it stores; the suffix on the identifier is only a label
/// and is not part of the key. The id and name passed first come from UDataBase, not from this
/// class. No property checks or converts its input, so the only conversion is in InitValues, where
/// ints, floats and bools are turned into text.
/// </summary>
public class UDataGuide : UDataBase
{
	/// <summary>
	/// InitValues passes the quoted string, not the identifier, to AddValue. Renaming an identifier
	/// keeps the key the same, but editing a quoted string changes the key used for that field.
	/// </summary>
	public const string step_步骤数       = "step";
    public const string describe_描述文字 = "describe";
    public const string describPos_文字的位置 = "describPos";
	public const string selectTran_亮色显示的组件 = "selectTran";
    public const string clickBtn_点击事件组件 = "clickBtn";
    public const string targetPath_菜品目标路径 = "targetPath";
    public const string modelName_模型名称 = "modelName";
    public const string modelPos_熊大位置 = "modelPos"; 
    public const string recordStep_记录步骤 = "recordStep";
    public const string guideType_新手引导类型 = "guideType";
    public const string nextStep_下一引导步骤 = "nextStep";
    public const string fingerRotate_手指的位置 = "fingerRotate";
    public const string dragPos_目标拖拽位置 = "dragPos";
    public const string flyTime_飞行时间 = "flyTime";
    public const string scaleVal_目标放大倍数 = "scaleVal";
    public const string closeUI_关闭界面 = "closeUI";
    public const string openCOndition_打开界面条件 = "openCOndition";
    public const string guideUI_引导界面 = "guideUI";
    public const string uiCondition_界面引导出发条件 = "uiCondition";
    public const string levelCondition_界面引导触发条件 = "levelCondition";
    public const string waitTime_关闭界面等待时间 = "waitTime";
    public const string guideAudio_引导音效 = "guideAudio";

    /// <summary>
    /// These six keys are passed last in InitValues, after guideAudio. Their fields are three bools
    /// (showModel, enterGame, foodStick) and three strings.
    /// </summary>
    public const string showModel_显示NPC模型 = "showModel";
    public const string foodStuff_显示配料 = "foodStuff";
    public const string enterGame_NPC进场 = "enterGame";
    public const string foodArr_食物 = "foodArr";
    public const string stuffArr_原料 = "stuffArr";
    public const string foodStick_食物糊 = "foodStick";



	/// <summary>
	/// MIN_ID and MAX_ID are plain constants; nothing in this class compares id against them. They
	/// are 998 apart, so 13001 through 13999 with both ends included covers 999 ids.
	/// </summary>
	public const int MIN_ID = 13001;

    public const int MAX_ID = 13999;

	/// <summary>
	/// Until a setter runs, backing fields hold their defaults of 0, 0f, false or null, and
	/// InitValues passes those defaults unchanged.
	/// </summary>
	private int m_step;

	private string m_describe;
	private string m_describPos;
	private string m_selectTran;

    private string m_clickBtn;
    private string m_targetPath;
    private string m_modelName;
    private string m_modelPos;
    private int m_recordStep;
    private int m_guideType;
    private int m_nextStep;
    /// <summary>
    /// fingerRotate, dragPos, describPos and modelPos are kept as raw strings. This class never
    /// parses them, so their format is whatever the source data holds.
    /// </summary>
    private string m_fingerRotate;
    private string m_dragPos;

    private float m_flyTime;
    private float m_scaleVal;
    private bool m_closeUI;
    private int m_openCOndition;
    private string m_guideUI;
    private int m_uiCondition;

    private string m_levelCondition;
    private float m_waitTime;
    private string m_guideAudio;
    private bool m_showModel;
    private string m_foodStuff;
    private bool m_enterGame;
    private string m_foodArr;
    private string m_stuffArr;
    private bool m_foodStick;

    			
    /// <summary>
    /// Every property is a pass-through: the setter stores the value as given, with no range or
    /// null check, and the getter returns it unchanged.
    /// </summary>
    public int step
    {
		get{ return m_step; }
		set{ m_step = value; }
    }

    public string describe
    {
		get{ return m_describe; }
		set{ m_describe = value; }
    }
    public string describPos
    {
		get{ return m_describPos; }
		set{ m_describPos = value; }
    }
    public string selectTran
    {
		get{ return m_selectTran; }
		set{ m_selectTran = value; }
	}

    public string clickBtn
    {
        get { return m_clickBtn; }
        set { m_clickBtn = value; }
    }

    public string targetPath
    {
        get { return m_targetPath; }
        set { m_targetPath = value; }
    }

    public string modelName
    {
        get { return m_modelName; }
        set { m_modelName = value; }
    }
    public string modelPos
    {
        get { return m_modelPos; }
        set { m_modelPos = value; }
    }

    public int recordStep
    {
        get { return m_recordStep; }
        set { m_recordStep = value; }
    }

    public int guideType
    {
        get { return m_guideType; }
        set { m_guideType = value; }
    }

    public int nextStep
    {
        get { return m_nextStep; }
        set { m_nextStep = value; }
    }

    public string fingerRotate
    {
        get { return m_fingerRotate; }
        set { m_fingerRotate = value; }
    }

    public string dragPos
    {
        get { return m_dragPos; }
        set { m_dragPos = value; }
    }
    public float flyTime
    {
        get { return m_flyTime; }
        set { m_flyTime = value; }
    }
    public float scaleVal
    {
        get { return m_scaleVal; }
        set { m_scaleVal = value; }
    }
    public bool closeUI
    {
        get { return m_closeUI; }
        set { m_closeUI = value; }
    }
    public int openCOndition
    {
        get { return m_openCOndition; }
        set { m_openCOndition = value; }
    }
    public string guideUI
    {
        get { return m_guideUI; }
        set { m_guideUI = value; }
    }
    public int uiCondition
    {
        get { return m_uiCondition; }
        set { m_uiCondition = value; }
    }
    public string levelCondition
    {
        get { return m_levelCondition; }
        set { m_levelCondition = value; }
    }
    public float waitTime 
    {
        get { return m_waitTime; }
        set { m_waitTime = value; }
    }
    public string guideAudio 
    {
        get { return m_guideAudio; }
        set { m_guideAudio = value; }
    }
    public bool showModel
    {
        get { return m_showModel; }
        set { m_showModel = value; }
    }
    public string foodStuff
    {
        get { return m_foodStuff; }
        set { m_foodStuff = value; }
    }
    public bool enterGame
    {
        get { return m_enterGame; }
        set { m_enterGame = value; }
    }
    public string foodArr
    {
        get { return m_foodArr; }
        set { m_foodArr = value; }
    }
    public string stuffArr
    {
        get { return m_stuffArr; }
        set { m_stuffArr = value; }
    }
    public bool foodStick
    {
        get { return m_foodStick; }
        set { m_foodStick = value; }
    }

    /// <summary>
    /// Makes 30 AddValue calls: id and name first, then the 28 fields in the order their constants
    /// are declared. Strings are passed as they are and may be null; value types are converted with
    /// a parameterless ToString.
    /// </summary>
    public override void InitValues()
	{
		AddValue("id", id.ToString());
		AddValue("name", name);
		AddValue(step_步骤数, step.ToString());
		AddValue(describe_描述文字, describe);
		AddValue(describPos_文字的位置, describPos);
		AddValue(selectTran_亮色显示的组件, selectTran);

        AddValue(clickBtn_点击事件组件, clickBtn);
        AddValue(targetPath_菜品目标路径, targetPath);
        AddValue(modelName_模型名称, modelName);
        AddValue(modelPos_熊大位置, modelPos);

        AddValue(recordStep_记录步骤, recordStep.ToString());
        AddValue(guideType_新手引导类型, guideType.ToString());
        AddValue(nextStep_下一引导步骤, nextStep.ToString());

        AddValue(fingerRotate_手指的位置, fingerRotate);
        AddValue(dragPos_目标拖拽位置, dragPos);

        // float.ToString() with no arguments uses the current culture. A flyTime of 1.5 becomes
        // "1.5" under an English or invariant culture and "1,5" under a culture with a comma
        // decimal separator.
        AddValue(flyTime_飞行时间, flyTime.ToString());
        AddValue(scaleVal_目标放大倍数, scaleVal.ToString());
        // bool.ToString() gives "True" or "False" with a capital first letter, so a closeUI of
        // true is passed as "True".
        AddValue(closeUI_关闭界面, closeUI.ToString());
        AddValue(openCOndition_打开界面条件, openCOndition.ToString());
        AddValue(guideUI_引导界面, guideUI);
        AddValue(uiCondition_界面引导出发条件, uiCondition.ToString());
        AddValue(levelCondition_界面引导触发条件, levelCondition);
        AddValue(waitTime_关闭界面等待时间, waitTime.ToString());
        AddValue(guideAudio_引导音效, guideAudio);

        AddValue(showModel_显示NPC模型, showModel.ToString());
        AddValue(foodStuff_显示配料, foodStuff);
        AddValue(enterGame_NPC进场, enterGame.ToString());
        AddValue(foodArr_食物, foodArr);
        AddValue(stuffArr_原料, stuffArr);
        AddValue(foodStick_食物糊, foodStick.ToString());
        
    }
}
