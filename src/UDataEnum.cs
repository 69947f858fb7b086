
/// <summary>
/// load from Enum.xls
/// auto build at : 12/4/2018 10:47:28 AM
/// </summary>
public class UDataEnum : UDataBase
{
    public int enumID { get; set; }

    public const string enumID_枚举值 = "enumID";

    /// <summary>
    /// Kept as a raw string and not parsed.
    /// </summary>
    public string stuffModelType { get; set; }

    public const string stuffModelType_原料模型类型 = "stuffModelType";

    public const int MIN_ID = 12000;

    public const int MAX_ID = 12999;

    /// <summary>
    /// Adds id, name, enumID as text and stuffModelType unchanged.
    /// </summary>
    public override void InitValues()
    {
        AddValue("id", id.ToString());
        AddValue("name", name);
        AddValue(enumID_枚举值, enumID.ToString());
        AddValue(stuffModelType_原料模型类型, stuffModelType);
    }
}
