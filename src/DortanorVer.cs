class DortanorVer
{
    /// <summary>
    /// Returned by DortanorMenuCom.GetVer; a plain string, never parsed as a date here.
    /// </summary>
    public const string VERSION = "2018/07/03 15:26";
}
