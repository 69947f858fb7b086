/// <summary>
/// 内部道具
/// </summary>
public class UInternalItem
{
    /// <summary>
    /// id
    /// </summary>
    public int itemId;
    /// <summary>
    /// 数量
    /// </summary>
    public int Count;
}
