using System;

/// <summary>
/// The game's data as the SDK sees it: the game implements it (DataSuport) and sets Instance; the SDK
/// confirms, charges and grants through it.
/// </summary>
public abstract class UDataSupport
{
    public static UDataSupport Instance { get; set; }

    public abstract void AddItemCount(int itemId, int addCount);

    public abstract int GetItemCount(int itemId);

    public abstract int GetItemLevel(int itemId);

    public abstract string GetItemName(int itemId);

    public abstract string GetPakcageData();

    public abstract int CurrentGameLevel { get; }

    public abstract bool IsGaming { get; }

    public abstract int PassedGameLevel { get; }

    public abstract void OpenLevel(int levelTo);

    public abstract void ShowCurrencyConfirmDialog(int itemId, int count, int chargeId, float moeny, string message, Action<bool> callback);

    public abstract void UpgradeItemLevel(int itemId, int levelUp);

    public abstract bool UseItemCount(int itemId, int useCount);
}
