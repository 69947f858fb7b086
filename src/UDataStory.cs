
/// <summary>
/// Holds one story step: its story id, portrait name and text, two flags, a record id, a wait time,
/// the next step's id, an opening condition and count, a guide id, audio and a background alpha.
/// InitValues hands each field to AddValue under its key. Ints and floats pass through ToString,
/// bools become "True" or "False", and strings go as they are. Ids span 17001 to 17999.
/// </summary>
public class UDataStory : UDataBase
{
    #region List parames
    public const string storyId_剧情Id = "storyId";
    public const string iconName_立绘名称 = "iconName";
    public const string describe_文字描述 = "describe";
    public const string IconPos_立绘位置 = "IconPos";
    public const string record_记录对话Id = "record";
    public const string recordId_记录id = "recordId";
    public const string waitTime_等待时间 = "waitTime";
    public const string nextStoryId_下一剧情Id = "nextStoryId";
    public const string openCondition_剧情开启条件 = "openCondition";
    public const string openNum_开启数 = "openNum";
    public const string guideId_触发新手引导 = "guideId";
    public const string audio_音效 = "audio";
    public const string alpha_背景透明度 = "alpha";

    #endregion

    #region Fields and Properties

    private int m_storyId;
    public int storyId
    {
        get { return m_storyId; }
        set { m_storyId = value; }
    }

    private string m_iconName;
    public string iconName
    {
        get { return m_iconName; }
        set { m_iconName = value; }
    }

    private string m_describe;
    public string describe
    {
        get { return m_describe; }
        set { m_describe = value; }
    }

    /// <summary>
    /// IconPos and record are bools, so bool.ToString gives AddValue "True" or "False" with a
    /// capital first letter.
    /// </summary>
    private bool m_IconPos;
    public bool IconPos
    {
        get { return m_IconPos; }
        set { m_IconPos = value; }
    }

    private bool m_record;
    public bool record
    {
        get { return m_record; }
        set { m_record = value; }
    }

    /// <summary>
    /// recordId is stored apart from the record flag, and InitValues writes both whatever the
    /// flag's value is.
    /// </summary>
    private int m_recordId;
    public int recordId
    {
        get { return m_recordId; }
        set { m_recordId = value; }
    }

    /// <summary>
    /// waitTime and alpha are floats, and their text comes from ToString under the current culture,
    /// so 0.5 may become "0,5".
    /// </summary>
    private float m_waitTime;
    public float waitTime
    {
        get { return m_waitTime; }
        set { m_waitTime = value; }
    }

    private int m_nextStoryId;
    public int nextStoryId
    {
        get { return m_nextStoryId; }
        set { m_nextStoryId = value; }
    }

    private int m_openCondition;
    public int openCondition
    {
        get { return m_openCondition; }
        set { m_openCondition = value; }
    }

    private int m_openNum;
    public int openNum
    {
        get { return m_openNum; }
        set { m_openNum = value; }
    }

    private int m_guideId;
    public int guideId
    {
        get { return m_guideId; }
        set { m_guideId = value; }
    }

    private string m_audio;
    public string audio
    {
        get { return m_audio; }
        set { m_audio = value; }
    }

    private float m_alpha;
    public float alpha
    {
        get { return m_alpha; }
        set { m_alpha = value; }
    }

    #endregion
    public const int MIN_ID = 17001;
    public const int MAX_ID = 17999;


    #region initialize

    public override void InitValues()
    {
        AddValue("id", id.ToString());
        AddValue("name", name);
        AddValue(storyId_剧情Id, storyId.ToString());
        AddValue(iconName_立绘名称, iconName );
        AddValue(describe_文字描述, describe);
        AddValue(IconPos_立绘位置, IconPos.ToString());
        AddValue(record_记录对话Id, record.ToString());
        AddValue(recordId_记录id, recordId.ToString());
        AddValue(waitTime_等待时间, waitTime.ToString());
        // A next-step id is written as plain number text; no check here confirms that the id
        // exists.
        AddValue(nextStoryId_下一剧情Id, nextStoryId.ToString());
        AddValue(openCondition_剧情开启条件, openCondition.ToString());
        AddValue(openNum_开启数, openNum.ToString());
        AddValue(guideId_触发新手引导, guideId.ToString());
        AddValue(audio_音效, audio);
        AddValue(alpha_背景透明度, alpha.ToString());
    }
    #endregion
}
