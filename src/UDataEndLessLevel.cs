
/// <summary>
/// load from EndLessLevel.xls
/// auto build at : 12/4/2018 10:47:35 AM
/// </summary>
public class UDataEndLessLevel : UDataBase
{
    public int level { get; set; }

    public const string level_关卡 = "level";

    public int openCondition { get; set; }

    public const string openCondition_开启条件 = "openCondition";

    public int chanllengeCnt { get; set; }

    public const string chanllengeCnt_挑战次数 = "chanllengeCnt";

    /// <summary>
    /// minTime, reduceTime and propVal are floats; float.ToString in InitValues uses the current
    /// culture, so the decimal separator depends on the locale.
    /// </summary>
    public float minTime { get; set; }

    public const string minTime_NPC等待时间最低值 = "minTime";

    public float reduceTime { get; set; }

    public const string reduceTime_出怪时间减少 = "reduceTime";

    public int startReduce { get; set; }

    public const string startReduce_NPC开始递减值 = "startReduce";

    public int invertCnt { get; set; }

    public const string invertCnt_间隔NPC数 = "invertCnt";

    /// <summary>
    /// startProp and finialProp stay raw strings; unlike UDataFood.stuff, nothing here parses them
    /// into arrays.
    /// </summary>
    public string startProp { get; set; }

    public const string startProp_起始概率 = "startProp";

    public string finialProp { get; set; }

    public const string finialProp_最终概率 = "finialProp";

    /// <summary>
    /// Declared as a float although the neighboring count columns are ints.
    /// </summary>
    public float propVal { get; set; }

    public const string propVal_概率变化值 = "propVal";

    public int invertProp { get; set; }

    public const string invertProp_NPC间隔数 = "invertProp";

    public string Icon { get; set; }

    public const string Icon_Icon = "Icon";

    /// <summary>
    /// Id bounds for this table, 15001..15999, next to the chapter block 14001..14999.
    /// </summary>
    public const int MIN_ID = 15001;

    public const int MAX_ID = 15999;

    /// <summary>
    /// Stores name after chanllengeCnt rather than second, keeping the source column order; ints
    /// and floats go in through ToString, strings as they are.
    /// </summary>
    public override void InitValues()
    {
        AddValue("id", id.ToString());
        AddValue(level_关卡, level.ToString());
        AddValue(openCondition_开启条件, openCondition.ToString());
        AddValue(chanllengeCnt_挑战次数, chanllengeCnt.ToString());
        AddValue("name", name);
        AddValue(minTime_NPC等待时间最低值, minTime.ToString());
        AddValue(reduceTime_出怪时间减少, reduceTime.ToString());
        AddValue(startReduce_NPC开始递减值, startReduce.ToString());
        AddValue(invertCnt_间隔NPC数, invertCnt.ToString());
        AddValue(startProp_起始概率, startProp);
        AddValue(finialProp_最终概率, finialProp);
        AddValue(propVal_概率变化值, propVal.ToString());
        AddValue(invertProp_NPC间隔数, invertProp.ToString());
        AddValue(Icon_Icon, Icon);
    }
}
