
/// <summary>
/// Holds one shop entry: tag, cost type, an int price, a list of goods ids, a quantity and a float
/// price. InitValues passes each field to AddValue under its key. It also rebuilds the public
/// goodsId array from the private raw text _s_goodsId through ParseToIntArray. Ids span 5000 to
/// 5999.
/// </summary>
public class UDataShop : UDataBase
{
    #region List parames
    public const string tag_商店Tag = "tag";
    public const string costType_消费类型 = "costType";
    public const string price_价格 = "price";
    public const string goodsId_goodsId = "goodsId";
    public const string goodsNum_物品数量 = "goodsNum";
    public const string englishMoney_美元价格 = "englishMoney";

    #endregion

    #region Fields and Properties

    private int m_tag;
    public int tag
    {
        get { return m_tag; }
        set { m_tag = value; }
    }

    private int m_costType;
    public int costType
    {
        get { return m_costType; }
        set { m_costType = value; }
    }

    private int m_price;
    public int price
    {
        get { return m_price; }
        set { m_price = value; }
    }

    /// <summary>
    /// Raw goods id text. Set it before InitValues, because goodsId is parsed from it there.
    /// </summary>
    private string m__s_goodsId;
    private string _s_goodsId
    {
        get { return m__s_goodsId; }
        set { m__s_goodsId = value; }
    }

    private int[] m__goodsId;
    public int[] goodsId
    {
        get { return m__goodsId; }
        set { m__goodsId = value; }
    }

    private int m_goodsNum;
    public int goodsNum
    {
        get { return m_goodsNum; }
        set { m_goodsNum = value; }
    }

    /// <summary>
    /// Unlike price, this amount is a float and reaches AddValue as culture-formatted text, so 0.99
    /// may read "0,99" under some cultures.
    /// </summary>
    private float m_englishMoney;
    public float englishMoney
    {
        get { return m_englishMoney; }
        set { m_englishMoney = value; }
    }

    #endregion
    public const int MIN_ID = 5000;
    public const int MAX_ID = 5999;


    #region initialize

    public override void InitValues()
    {
        AddValue("id", id.ToString());
        AddValue("name", name);
        AddValue(tag_商店Tag, tag.ToString());
        AddValue(costType_消费类型, costType.ToString());
        AddValue(price_价格, price.ToString());
        AddValue("_s_goodsId", _s_goodsId);
        // goodsId is overwritten on every call, so an array assigned directly is replaced here.
        goodsId = ParseToIntArray(_s_goodsId);
        AddValue(goodsNum_物品数量, goodsNum.ToString());
        AddValue(englishMoney_美元价格, englishMoney.ToString());
    }
    #endregion
}
