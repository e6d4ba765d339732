namespace Com.Google.Android.Gms.Games.Stats
{
	/// <summary>
	/// Data interface for com.google.android.gms.games.stats.PlayerStats
	/// </summary>
	public interface PlayerStats
	{
		/// <summary>
		/// Get the user's average session length from all time. This is in seconds.
		/// </summary>
		float getAverageSessionLength();

		/// <summary>
		/// Get the user's churn probability
		/// </summary>
		float getChurnProbability();

		/// <summary>
		/// Days since last played
		/// </summary>
		int getDaysSinceLastPlayed();

		/// <summary>
		/// Get the user's number of in app purchases.
		/// </summary>
		int getNumberOfPurchases();

		/// <summary>
		/// Get the user's number of sessions from all time.
		/// </summary>
		int getNumberOfSessions();

		/// <summary>
		/// Get the user's session percentile. This is a number in the range of [0, 1) signifying if they were in the top 100*(1.0 - percent)% for a particular metric.
		/// </summary>
		float getSessionPercentile();

		/// <summary>
		/// Get the user's amount spent percentile. This is a number in the range of [0, 1) signifying if they were in the top 100*(1.0 - percent)% for a particular metric.
		/// </summary>
		float getSpendPercentile();

		/// <summary>
		/// Get the user's current probability to spend. This is a number in the range of [0, 1) where the higher the number the more likely the consumer will spend.
		/// </summary>
		float getSpendProbability();

		/// <summary>
		/// Get the user's current probability to spend more than a threshold amount. This is a number in the range of [0, 1) where the higher the number the more likely the consumer will spend.
		/// </summary>
		float getHighSpenderProbability();

		/// <summary>
		/// Get the user's estimated amount to spend in the next 28 day period. This is a value expressed in the smallest unit of the money unit. E.g. 40 pennies if we predict the user to spend $0.40 in next 28 days.
		/// </summary>
		float getTotalSpendNext28Days();
	}
}
