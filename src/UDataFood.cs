
/// <summary>
/// load from Food.xls
/// auto build at : 12/4/2018 10:47:27 AM
/// </summary>
public class UDataFood : UDataBase
{
    public string foodDescribe { get; set; }

    public const string foodDescribe_食物描述 = "foodDescribe";

    /// <summary>
    /// Private raw text of the ingredient list; InitValues stores it as is and derives stuff from
    /// it.
    /// </summary>
    private string _s_stuff { get; set; }

    public const string stuff_合成原料 = "stuff";

    /// <summary>
    /// Filled only when InitValues runs; before that it holds the int[] default of null.
    /// </summary>
    public int[] stuff { get; set; }

    public const string stuff_gold_食物合成金钱 = "stuff_gold";

    public string stuff_gold { get; set; }

    public const string complex_食物的复杂度 = "complex";

    public int complex { get; set; }

    public string foodType { get; set; }

    public const string foodType_食物类别 = "foodType";

    public string foodIcon { get; set; }

    public const string foodIcon_食物图标 = "foodIcon";

    public bool desplay { get; set; }

    public const string desplay_是否展示 = "desplay";

    public const int MIN_ID = 9000;

    public const int MAX_ID = 9999;

    public override void InitValues()
    {
        AddValue("id", id.ToString());
        AddValue("name", name);
        AddValue(foodDescribe_食物描述, foodDescribe);
        // The raw text is stored under the literal key "_s_stuff".
        AddValue("_s_stuff", _s_stuff);
        // Parses the raw text with the base's ParseToIntArray, so stuff reflects _s_stuff as it
        // was at this call.
        stuff = ParseToIntArray(_s_stuff);
        AddValue(stuff_gold_食物合成金钱, stuff_gold);
        AddValue(complex_食物的复杂度, complex.ToString());
        AddValue(foodType_食物类别, foodType);
        AddValue(foodIcon_食物图标, foodIcon);
        // bool.ToString stores "True" or "False".
        AddValue(desplay_是否展示, desplay.ToString());
    }
}
