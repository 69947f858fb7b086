// Stands in for the publisher's server parameters (USDKUtils.UServerData): no server sets any, so each read gives the caller's default.

namespace USDKUtils
{
    public static class UServerData
    {
        public static int GetServerParamI(string key, int defaultValue)
        {
            return defaultValue;
        }

        public static string GetServerParamS(string key, string defaultValue)
        {
            return defaultValue;
        }
    }
}
