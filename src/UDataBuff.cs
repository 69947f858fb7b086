
/// <summary>
/// load from Butff.xls
/// auto build at : 12/4/2018 10:47:29 AM
/// </summary>
public class UDataBuff : UDataBase
{
    public int memo { get; set; }

    public int ani { get; set; }

    public int status { get; set; }

    public int triggerRate { get; set; }

    /// <summary>
    /// Each constant holds the key string under which InitValues stores the matching property; the
    /// key text equals the property name.
    /// </summary>
    public const string triggerRate_触发概率 = "triggerRate";

    public int attackAdd { get; set; }

    public const string attackAdd_攻击加成 = "attackAdd";

    public int defenceAdd { get; set; }

    public const string defenceAdd_防御加成 = "defenceAdd";

    public int speedAdd { get; set; }

    public const string speedAdd_速度加成 = "speedAdd";

    public int dodgeAdd { get; set; }

    public const string dodgeAdd_闪避加成 = "dodgeAdd";

    public int critRate { get; set; }

    public const string critRate_必杀概率 = "critRate";

    public bool isRemove { get; set; }

    public const string isRemove_isRemove = "isRemove";

    public int cdTime { get; set; }

    public const string cdTime_CD时间 = "cdTime";

    /// <summary>
    /// These keys are declared after the others but are added right after name in InitValues.
    /// </summary>
    public const string memo_memo = "memo";

    public const string ani_ani = "ani";

    public const string status_status = "status";

    /// <summary>
    /// This table's id bounds; the block 3000..3999 does not overlap the Equip constants
    /// 4000..4999.
    /// </summary>
    public const int MIN_ID = 3000;

    public const int MAX_ID = 3999;

    /// <summary>
    /// Copies every property into the base value set through AddValue, converting numbers with
    /// ToString; the order is id, name, memo, ani, status, then the combat columns.
    /// </summary>
    public override void InitValues()
    {
        AddValue("id", id.ToString());
        AddValue("name", name);
        AddValue(memo_memo, memo.ToString());
        AddValue(ani_ani, ani.ToString());
        AddValue(status_status, status.ToString());
        AddValue(triggerRate_触发概率, triggerRate.ToString());
        AddValue(attackAdd_攻击加成, attackAdd.ToString());
        AddValue(defenceAdd_防御加成, defenceAdd.ToString());
        AddValue(speedAdd_速度加成, speedAdd.ToString());
        AddValue(dodgeAdd_闪避加成, dodgeAdd.ToString());
        AddValue(critRate_必杀概率, critRate.ToString());
        // bool.ToString stores "True" or "False".
        AddValue(isRemove_isRemove, isRemove.ToString());
        AddValue(cdTime_CD时间, cdTime.ToString());
    }
}
