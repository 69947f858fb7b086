/// <summary>
/// 内部数据管理
/// </summary>
static class UInnerDataManager
{
	/// <summary>
	/// 开启关卡
	/// </summary>
	/// <param name="levelTo">Level to.</param>
	public static void OpenLevel(int levelTo)
	{
		// Every member here is a static pass-through to UDataSupport.Instance, so it behaves
		// exactly as that call does.
		UDataSupport.Instance.OpenLevel(levelTo);
	}
 
	/// <summary>
	/// 当前最大关卡
	/// </summary>
	/// <value>The max level.</value>
    public static int MaxLevel
    {
        get
        {
            // MaxLevel reads the passed level, not a separate maximum, so it matches
            // PassedGameLevel exactly.
            return UDataSupport.Instance.PassedGameLevel;
        }
    }

	/// <summary>
	/// 当前关卡
	/// </summary>
	/// <value>The current level.</value>
    public static int CurrentLevel
    {
        get
        {
            return UDataSupport.Instance.CurrentGameLevel;
        }
    }

    /// <summary>
    /// 当前游戏
    /// </summary>
    public static bool IsGaming
    {
        get
        {
            return UDataSupport.Instance.IsGaming;
        }
    }

   /// <summary>
   /// 内单包玩家数据
   /// </summary>
    public static string PakcageData
    {
        get 
        {
            // Reads UDataSupport.Instance afresh on each access; no value is cached here.
            return UDataSupport.Instance.GetPakcageData();
        }
    }

   /// <summary>
   /// 获取物品等级
   /// </summary>
   /// <param name="itemId">Item identifier.</param>
   public static int GetItemLevel(int itemId) {
		return UDataSupport.Instance.GetItemLevel(itemId);
	}

   /// <summary>
   /// 升级物品合成
   /// </summary>
   /// <param name="itemId">Item identifier.</param>
   /// <param name="levelUp">Level up.</param>
   public static void UpgradeItemLevel(int itemId,int levelUp){
		UDataSupport.Instance.UpgradeItemLevel(itemId, levelUp);
	}

   /// <summary>
   /// 获取物品数量
   /// </summary>
   /// <param name="itemId">Item identifier.</param>
   public static int GetItemCount(int itemId){
		return UDataSupport.Instance.GetItemCount( itemId);
	}

   /// <summary>
   /// 改变物品数量
   /// </summary>
   /// <param name="itemId">Item identifier.</param>
   /// <param name="changedCount">Changed count.</param>
   public static bool ChangeItemCount(int itemId, int changedCount)
   {
   
       // Zero or more adds the items and always reports true. A negative value spends the absolute
       // amount, e.g. -3 uses 3, and returns whatever UseItemCount reports.
       if (changedCount >= 0)
       {
           UDataSupport.Instance.AddItemCount(itemId, changedCount);
           return true;
       }
       // Negating int.MinValue overflows back to int.MinValue.
       return UDataSupport.Instance.UseItemCount(itemId,-changedCount);
   }
   /// <summary>
   /// 获取物品名称
   /// </summary>
   /// <param name="itemId">Item identifier.</param>
   public static string GetItemName(int itemId){
		return UDataSupport.Instance.GetItemName(itemId);
	}


}
