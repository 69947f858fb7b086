
/// <summary>
/// Holds one item-style record: a description, type and effect codes, an item id, an icon name and
/// a watchVideo value. InitValues passes each field to AddValue under its key, converting the ints
/// with ToString. Ids span 16001 to 16999.
/// </summary>
public class UDataStage : UDataBase
{
    #region List parames
    public const string itemDes_道具描述 = "itemDes";
    public const string itemType_道具类型 = "itemType";
    public const string itemEffect_道具功能 = "itemEffect";
    public const string itemId_物品Id = "itemId";
    public const string Icon_Icon = "Icon";
    public const string watchVideo_看视频获得 = "watchVideo";

    #endregion

    #region Fields and Properties

    private string m_itemDes;
    public string itemDes
    {
        get { return m_itemDes; }
        set { m_itemDes = value; }
    }

    private int m_itemType;
    public int itemType
    {
        get { return m_itemType; }
        set { m_itemType = value; }
    }

    private int m_itemEffect;
    public int itemEffect
    {
        get { return m_itemEffect; }
        set { m_itemEffect = value; }
    }

    private int m_itemId;
    public int itemId
    {
        get { return m_itemId; }
        set { m_itemId = value; }
    }

    /// <summary>
    /// The backing field is named m_iconValue, but the public property and its key are both the
    /// capitalised "Icon", so a lowercase "icon" key does not match this entry.
    /// </summary>
    private string m_iconValue;
    public string Icon
    {
        get { return m_iconValue; }
        set { m_iconValue = value; }
    }

    /// <summary>
    /// watchVideo is an int, so it reaches AddValue as "0" when unset.
    /// </summary>
    private int m_watchVideo;
    public int watchVideo
    {
        get { return m_watchVideo; }
        set { m_watchVideo = value; }
    }

    #endregion
    public const int MIN_ID = 16001;
    public const int MAX_ID = 16999;


    #region initialize

    public override void InitValues()
    {
        AddValue("id", id.ToString());
        AddValue("name", name);
        AddValue(itemDes_道具描述, itemDes);
        AddValue(itemType_道具类型, itemType.ToString());
        AddValue(itemEffect_道具功能, itemEffect.ToString());
        AddValue(itemId_物品Id, itemId.ToString());
        AddValue(Icon_Icon, Icon);
        AddValue(watchVideo_看视频获得, watchVideo.ToString());
    }
    #endregion
}
