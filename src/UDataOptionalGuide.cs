
/// <summary>
/// Holds one guide record as typed properties, and InitValues hands each one to the base class's
/// AddValue under a fixed string key, with numbers turned into text first. The string values of the
/// key constants are the keys, not the identifier suffixes. MIN_ID and MAX_ID mark out ids 18001 to
/// 18999, which is 999 ids, though nothing in this class compares id against them.
/// </summary>
public class UDataOptionalGuide : UDataBase
{
    #region List parames
    public const string step_步骤   = "step";
    public const string path_路径 = "path";
    public const string stuffId_原料Id = "stuffId";
    public const string stuffType_类型 = "stuffType";
    public const string fingerPos_手指位置附加坐标 = "fingerPos";

    #endregion

    #region Fields and Properties

    private int m_step;
    public int step
    {
        get { return m_step; }
        set { m_step = value; }
    }

    private string m_path;
    public string path
    {
        get { return m_path; }
        set { m_path = value; }
    }

    private int m_stuffId;
    public int stuffId
    {
        get { return m_stuffId; }
        set { m_stuffId = value; }
    }

    private int m_stuffType;
    public int stuffType
    {
        get { return m_stuffType; }
        set { m_stuffType = value; }
    }

    private string m_fingerPos;
    public string fingerPos
    {
        get { return m_fingerPos; }
        set { m_fingerPos = value; }
    }

    #endregion


    public const int MIN_ID = 18001;
    public const int MAX_ID = 18999;


    #region initialize

    /// <summary>
    /// ToString runs on the default values when nothing has been assigned, so unset ints arrive as
    /// "0" and unset strings arrive as null.
    /// </summary>
    public override void InitValues()
    {
        AddValue("id", id.ToString());
        AddValue("name", name);
        AddValue(step_步骤, step.ToString());
        AddValue(path_路径, path);
        AddValue(stuffId_原料Id, stuffId.ToString());
        AddValue(stuffType_类型, stuffType.ToString());
        AddValue(fingerPos_手指位置附加坐标, fingerPos);
    }
    #endregion
}
