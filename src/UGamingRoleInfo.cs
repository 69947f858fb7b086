/// <summary>
/// 游戏角色信息
/// </summary>
public class UGamingRoleInfo
{
    /// <summary>
    /// 角色id
    /// </summary>
    public int roleId;
    /// <summary>
    /// 宠物id
    /// </summary>
    public int petId;

    /// <summary>
    /// 坐骑id
    /// </summary>
    public int riderId;
}
