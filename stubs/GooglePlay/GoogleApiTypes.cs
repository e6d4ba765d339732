// Stand-in for the Google Play services Java bindings: the types src/Com refers to, no members.
namespace Com.Google.Android.Gms.Common.Api
{
    public class Status
    {
    }

    /// <summary>
    /// No "where R : Result" here: Result lives in src, which this project can't see.
    /// </summary>
    public class PendingResult<R>
    {
    }

    public class GoogleApiClient
    {
    }
}

namespace Com.Google.Android.Gms.Games.Stats
{
    public class Stats_LoadPlayerStatsResultObject
    {
    }
}
