namespace Com.Google.Android.Gms.Games.Stats
{
	/// <summary>
	/// Data interface for com.google.android.gms.games.stats.Stats.LoadPlayerStatsResult
	/// </summary>
	public interface Stats_LoadPlayerStatsResult : Com.Google.Android.Gms.Common.Api.Result
	{
		/// <summary>
		/// Gets the user's stats.
		/// </summary>
		/// <returns>The user's stats.</returns>
		PlayerStats getPlayerStats();
	}
}
