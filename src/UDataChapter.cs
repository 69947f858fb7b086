/*
 * Holds one chapter row as typed properties, with a key constant for each column. InitValues
 * copies every property into the base value set, keyed by those constants, in the order of the
 * source table's columns.
 */
using UnityEngine;

/// <summary>
/// load from Chapter.zhcn.xls
/// auto build at : 12/4/2018 10:47:26 AM
/// </summary>
public class UDataChapter : UDataBase
{
    public int chapter { get; set; }

    /// <summary>
    /// Stored by InitValues as "True" or "False" via bool.ToString.
    /// </summary>
    public bool chapterOpen { get; set; }

    public string Icon { get; set; }

    public int starOpen { get; set; }

    public int levelOpen { get; set; }

    public int diamondOpen { get; set; }

    /// <summary>
    /// starAward, awardItem and nextChapterAward are kept as raw strings and passed to AddValue
    /// unparsed.
    /// </summary>
    public string starAward { get; set; }

    public string awardItem { get; set; }

    public string nextChapterAward { get; set; }

    public int chapterMoney { get; set; }

    public const string chapter_章节数 = "chapter";

    public const string chapterOpen_章节开放 = "chapterOpen";

    public const string Icon_Icon = "Icon";

    public const string starOpen_星星数开启 = "starOpen";

    public const string levelOpen_关卡开启 = "levelOpen";

    public const string diamondOpen_钻石开启 = "diamondOpen";

    public const string starAward_星级奖励 = "starAward";

    public const string awardItem_奖励物品 = "awardItem";

    public const string nextChapterAward_下一章开启奖励 = "nextChapterAward";

    public const string chapterMoney_章节货币 = "chapterMoney";

    /// <summary>
    /// Unlike the other tables shown, this id block starts at 14001 rather than at a round
    /// thousand.
    /// </summary>
    public const int MIN_ID = 14001;

    public const int MAX_ID = 14999;

    /// <summary>
    /// The order is id, chapter, chapterOpen, then name; the other columns follow in declaration
    /// order, and numbers and bools are stored through ToString.
    /// </summary>
    public override void InitValues()
    {
        AddValue("id", id.ToString());
        AddValue(chapter_章节数, chapter.ToString());
        AddValue(chapterOpen_章节开放, chapterOpen.ToString());
        AddValue("name", name);
        AddValue(Icon_Icon, Icon);
        AddValue(starOpen_星星数开启, starOpen.ToString());
        AddValue(levelOpen_关卡开启, levelOpen.ToString());
        AddValue(diamondOpen_钻石开启, diamondOpen.ToString());
        AddValue(starAward_星级奖励, starAward);
        AddValue(awardItem_奖励物品, awardItem);
        AddValue(nextChapterAward_下一章开启奖励, nextChapterAward);
        AddValue(chapterMoney_章节货币, chapterMoney.ToString());
    }
}
