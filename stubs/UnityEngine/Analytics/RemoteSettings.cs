// Stand-in for Unity Remote Settings (UnityEngine.RemoteSettings) (Unity's settings server can't
// be reached here): no keys are ever fetched, so HasKey is false and GetString gives the default.
namespace UnityEngine
{
    public static class RemoteSettings
    {
        public static bool HasKey(string key)
        {
            return false;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return defaultValue;
        }
    }
}
