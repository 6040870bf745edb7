// Stand-in for Steamworks.NET's SteamManager and SteamUserStats. There is no Steam client on these
// machines: SteamManager.Initialized is false, and nothing is sent anywhere.
public partial class SteamManager : UnityEngine.MonoBehaviour
{
    public static bool Initialized => false;
}

namespace Steamworks
{
    public static partial class SteamUserStats
    {
        public static bool SetAchievement(string name) => SteamManager.Initialized;
        public static bool StoreStats() => SteamManager.Initialized;
    }
}
