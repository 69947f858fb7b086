/*
 * Holds the shared menu path prefix and ordering numbers, and forwards the version string.
 */
namespace Dortanor.Tool
{
    public static class DortanorMenuCom
    {
        public const string NAME_DORTANOR = "┣Dortanor┫/";

        public const int ORDE_DORTANOR = 100;
        public const int ORDE_DOTWEEN = 600;

        public static string GetVer()
        {
            return DortanorVer.VERSION;
        }
    }

}
