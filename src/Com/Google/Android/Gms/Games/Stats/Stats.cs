namespace Com.Google.Android.Gms.Games.Stats
{
	/// <summary>
	/// Interface for accessing stats obtained from games
	/// </summary>
	public interface Stats
	{
		/// <summary>
		/// Retrieves the player's stats.
		/// </summary>
		Com.Google.Android.Gms.Common.Api.PendingResult<Stats_LoadPlayerStatsResultObject> loadPlayerStats(Com.Google.Android.Gms.Common.Api.GoogleApiClient arg_GoogleApiClient_1, bool arg_bool_2);
	}
}
