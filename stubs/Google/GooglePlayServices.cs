// Stand-in for the Google Play services Java bindings (Com.Google.Android.Gms) (the device service
// can't run here): only the types src's Result and Stats interfaces name and src does not define;
// nothing is loaded, so a result holds no player stats.
using Com.Google.Android.Gms.Common.Api;

namespace Com.Google.Android.Gms.Common.Api
{
    public class Status
    {
    }

    public class GoogleApiClient
    {
    }

    public class PendingResult<R> where R : Result
    {
    }
}

namespace Com.Google.Android.Gms.Games.Stats
{
    public class PlayerStats
    {
    }

    public class Stats_LoadPlayerStatsResultObject : Stats_LoadPlayerStatsResult
    {
        private readonly Status status;
        private readonly PlayerStats playerStats;

        public Status getStatus()
        {
            return status;
        }

        public PlayerStats getPlayerStats()
        {
            return playerStats;
        }
    }
}
