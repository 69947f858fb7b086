/// <summary>
/// Holds one item record as backing fields behind pass-through properties. InitValues hands these
/// fields, after the inherited id and name, to AddValue as key/string pairs, converting the bool,
/// float and ints with ToString.
/// </summary>
public class UDataItem : UDataBase
{
	public const string describe_物品描述 = "describe";
	public const string icon_物品Logo = "icon";
	public const string canBeUsed_是否可使用 = "canBeUsed";
	public const string sellPrice_物品价格 = "sellPrice";
	public const string pileAmount_pileAmount = "pileAmount";
	public const string value_物品数量 = "value";
    public const string shopId_商店ID = "shopId";

    /// <summary>
    /// This is the only id range in these classes that starts below zero, running from -100 to 999.
    /// This class does not check id against it.
    /// </summary>
    public const int MIN_ID = -100;

    public const int MAX_ID = 999;

	private string m_describe;

	private string m_icon;

	private bool m_canBeUsed;

	private float m_sellPrice;

	private int m_pileAmount;

	private int m_value;

	private int m_shopId;

    public string describe
    {
        get { return m_describe; }
        set { m_describe = value; }
    }
    public string icon
    {
        get { return m_icon; }
        set { m_icon = value; }
    }
    public bool canBeUsed
    {
        get { return m_canBeUsed; }
        set { m_canBeUsed = value; }
    }
    public float sellPrice
    {
        get { return m_sellPrice; }
        set { m_sellPrice = value; }
    }
    public int pileAmount
    {
        get { return m_pileAmount; }
        set { m_pileAmount = value; }
    }
    public int value
    {
        get { return m_value; }
        set { m_value = value; }
    }
    public int shopId
    {
        get { return m_shopId; }
        set { m_shopId = value; }
    }

	public override void InitValues()
	{
		AddValue("id", id.ToString());
		AddValue("name", name);
		AddValue(describe_物品描述, describe);
		AddValue(icon_物品Logo, icon);
		AddValue(canBeUsed_是否可使用, canBeUsed.ToString());
		// sellPrice is a float, so its text follows the current culture's decimal separator: 2.5
		// becomes "2.5" or "2,5".
		AddValue(sellPrice_物品价格, sellPrice.ToString());
		AddValue(pileAmount_pileAmount, pileAmount.ToString());
		AddValue(value_物品数量, value.ToString());
        AddValue(shopId_商店ID, shopId.ToString());
    }
}
