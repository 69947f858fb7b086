
/// <summary>
/// load from Equip.xls
/// auto build at : 12/4/2018 10:47:24 AM
/// </summary>
public class UDataEquip : UDataBase
{
    public string icon { get; set; }

    public const string icon_装备Logo = "icon";

    /// <summary>
    /// parts, quality and level are ints; the stat columns below are floats except hp and hpInc.
    /// </summary>
    public int parts { get; set; }

    public const string parts_parts = "parts";

    public int quality { get; set; }

    public const string quality_装备品质 = "quality";

    public int level { get; set; }

    public const string level_装备等级 = "level";

    public string describe { get; set; }

    public const string describe_装备描述 = "describe";

    /// <summary>
    /// Each base stat is paired with an Inc column stored beside it under its own key.
    /// </summary>
    public float attack { get; set; }

    public const string attack_攻击力 = "attack";

    public float attackInc { get; set; }

    public const string attackInc_攻击力成长值 = "attackInc";

    /// <summary>
    /// hp and hpInc are ints, while the other stat pairs are floats.
    /// </summary>
    public int hp { get; set; }

    public const string hp_血量 = "hp";

    public int hpInc { get; set; }

    public const string hpInc_血量成长值 = "hpInc";

    public float defence { get; set; }

    public const string defence_防御力 = "defence";

    public float defenceInc { get; set; }

    public const string defenceInc_防御力成长值 = "defenceInc";

    public float dodge { get; set; }

    public const string dodge_闪避能力 = "dodge";

    public float dodgeInc { get; set; }

    public const string dodgeInc_闪避能力成长值 = "dodgeInc";

    public float critChance { get; set; }

    public const string critChance_致命一击 = "critChance";

    public float critChanceInc { get; set; }

    public const string critChanceInc_致命一击成长值 = "critChanceInc";

    /// <summary>
    /// Id bounds 4000..4999, adjacent to the buff block ending at 3999.
    /// </summary>
    public const int MIN_ID = 4000;

    public const int MAX_ID = 4999;

    /// <summary>
    /// Adds id, name, icon, parts, quality, level and describe first, then each stat followed by
    /// its Inc value; floats are formatted by float.ToString using the current culture.
    /// </summary>
    public override void InitValues()
    {
        AddValue("id", id.ToString());
        AddValue("name", name);
        AddValue(icon_装备Logo, icon);
        AddValue(parts_parts, parts.ToString());
        AddValue(quality_装备品质, quality.ToString());
        AddValue(level_装备等级, level.ToString());
        AddValue(describe_装备描述, describe);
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
    }
}
