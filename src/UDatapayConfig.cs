/// <summary>
/// Pay-config row: the price of raising an item to a level, where no other table prices it.
/// </summary>
public class UDatapayConfig : UDataBase
{
	public const string itemId_物品ID = "itemId";
	public int itemId { get; set; }

	public const string level_等级 = "level";
	public int level { get; set; }

	public const string priceInCoin_金币价格 = "priceInCoin";
	public int priceInCoin { get; set; }

	public const string priceInDiamond_钻石价格 = "priceInDiamond";
	public int priceInDiamond { get; set; }

	/// <summary>
	/// Pay-config ids fall in 6000..6999.
	/// </summary>
	public const int MIN_ID = 6000;
	public const int MAX_ID = 6999;

	public override void InitValues()
	{
		AddValue("id", id.ToString());
		AddValue("name", name);
		AddValue(itemId_物品ID, itemId.ToString());
		AddValue(level_等级, level.ToString());
		AddValue(priceInCoin_金币价格, priceInCoin.ToString());
		AddValue(priceInDiamond_钻石价格, priceInDiamond.ToString());
	}
}
