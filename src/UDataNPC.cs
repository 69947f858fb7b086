/// <summary>
/// Holds one NPC record as backing fields behind pass-through properties. InitValues passes them,
/// after the inherited id and name, to AddValue as key/string pairs: the prefab and the three audio
/// strings unchanged, and the two floats and the bool through ToString.
/// </summary>
public class UDataNPC : UDataBase
{
	public const string prefab_预制体 = "prefab";
	public const string waitTime_等待时间 = "waitTime";
	public const string angerTime_愤怒时间 = "angerTime";
	public const string ignoreAnger_是否无视愤怒 = "ignoreAnger";
    public const string waitAudio_等待音效 = "waitAudio";
    public const string enterAudio_出场音效 = "enterAudio";
    public const string eatAudio_吃完音效 = "eatAudio";
    /// <summary>
    /// With both ends included, 8000 through 8999 is a block of 1000 ids. id is not checked against
    /// these constants in this class.
    /// </summary>
    public const int MIN_ID = 8000;

    public const int MAX_ID = 8999;

	private string m_prefab;

	private float m_waitTime;

	private float m_angerTime;

    private bool m_ignoreAnger;

    private string m_waitAudio;

    private string m_enterAudio;

    private string m_eatAudio;

    public string prefab
    {
        get { return m_prefab; }
        set { m_prefab = value; }
    }
    public float waitTime
    {
        get { return m_waitTime; }
        set { m_waitTime = value; }
    }
    public float angerTime
    {
        get { return m_angerTime; }
        set { m_angerTime = value; }
    }
    public bool ignoreAnger
    {
        get { return m_ignoreAnger; }
        set { m_ignoreAnger = value; }
    }
    public string waitAudio 
    {
        get { return m_waitAudio; }
        set { m_waitAudio = value; }
    }     
    public string enterAudio 
    {
        get { return m_enterAudio; }
        set { m_enterAudio = value; }
    }     
    public string eatAudio
    {
        get { return m_eatAudio; }
        set { m_eatAudio = value; }
    }

    public override void InitValues()
	{
		AddValue("id", id.ToString());
		AddValue("name", name);
		AddValue(prefab_预制体, prefab);
		// waitTime and angerTime are floats, so their text follows the current culture, for
		// example 3.5 as "3.5" or "3,5". ignoreAnger is passed as "True" or "False".
		AddValue(waitTime_等待时间, waitTime.ToString());
		AddValue(angerTime_愤怒时间, angerTime.ToString());
        AddValue(ignoreAnger_是否无视愤怒, ignoreAnger.ToString());
        AddValue(waitAudio_等待音效, waitAudio);
        AddValue(enterAudio_出场音效, enterAudio);
        AddValue(eatAudio_吃完音效, eatAudio);
    }
}
