/// <summary>
/// Holds string constants for 25 achievement ids and 11 leaderboard ids, the kind of each shown by
/// its name prefix and trailing comment. Because every member is const, its value is copied into
/// each place that reads it at compile time, so after a value is edited, all code that reads it
/// must be rebuilt to see the change. GPGSIds holds the same values, three of them under other
/// names, and has no constant for the values of achievement_the_yogi or achievement_the_mechanic.
/// </summary>
public static class EM_GPGSIds
{
	public const string achievement_the_perfectionist = "YOUR_ACHIEVEMENT_THE_PERFECTIONIST_ID"; // UntranslatedAchievement
	public const string achievement_pro_booster = "YOUR_ACHIEVEMENT_PRO_BOOSTER_ID"; // UntranslatedAchievement
	/// <summary>
	/// Leaderboard ids sit among achievement ids with no grouping, and both are plain strings, so
	/// the compiler will not stop a leaderboard id from being passed where an achievement id is
	/// expected.
	/// </summary>
	public const string leaderboard_deep_forest = "YOUR_LEADERBOARD_DEEP_FOREST_ID"; // UntranslatedLeaderboard
	public const string achievement_baby_carpenter = "YOUR_ACHIEVEMENT_BABY_CARPENTER_ID"; // UntranslatedAchievement
	public const string achievement_the_conqueror = "YOUR_ACHIEVEMENT_THE_CONQUEROR_ID"; // UntranslatedAchievement
	public const string achievement_pro_tapper = "YOUR_ACHIEVEMENT_PRO_TAPPER_ID"; // UntranslatedAchievement
	public const string achievement_novice = "YOUR_ACHIEVEMENT_NOVICE_ID"; // UntranslatedAchievement
	public const string leaderboard_creepy_woods = "YOUR_LEADERBOARD_CREEPY_WOODS_ID"; // UntranslatedLeaderboard
	public const string leaderboard_the_moon = "YOUR_LEADERBOARD_THE_MOON_ID"; // UntranslatedLeaderboard
	public const string leaderboard_barren_lands = "YOUR_LEADERBOARD_BARREN_LANDS_ID"; // UntranslatedLeaderboard
	public const string achievement_crowned_king = "YOUR_ACHIEVEMENT_CROWNED_KING_ID"; // UntranslatedAchievement
	public const string leaderboard_bitter_arctic = "YOUR_LEADERBOARD_BITTER_ARCTIC_ID"; // UntranslatedLeaderboard
	public const string achievement_first_game = "YOUR_ACHIEVEMENT_FIRST_GAME_ID"; // UntranslatedAchievement
	public const string achievement_the_splinter = "YOUR_ACHIEVEMENT_THE_SPLINTER_ID"; // UntranslatedAchievement
	public const string leaderboard_orange_mountains = "YOUR_LEADERBOARD_ORANGE_MOUNTAINS_ID"; // UntranslatedLeaderboard
	public const string leaderboard_scorching_desert = "YOUR_LEADERBOARD_SCORCHING_DESERT_ID"; // UntranslatedLeaderboard
	public const string achievement_rookie = "YOUR_ACHIEVEMENT_ROOKIE_ID"; // UntranslatedAchievement
	public const string achievement_gold_medalist = "YOUR_ACHIEVEMENT_GOLD_MEDALIST_ID"; // UntranslatedAchievement
	public const string leaderboard_the_graveyard = "YOUR_LEADERBOARD_THE_GRAVEYARD_ID"; // UntranslatedLeaderboard
	/// <summary>
	/// Its value equals leaderboard_flappy_apocalypse_overall in GPGSIds, so both names yield the
	/// same leaderboard id.
	/// </summary>
	public const string leaderboard_swippy_bird__apocalypse_overall = "YOUR_LEADERBOARD_APOCALYPSE_OVERALL_ID"; // UntranslatedLeaderboard
	/// <summary>
	/// Its value equals achievement_the_survialist in GPGSIds, under a different name.
	/// </summary>
	public const string achievement_the_survivalist = "YOUR_ACHIEVEMENT_THE_SURVIVALIST_ID"; // UntranslatedAchievement
	public const string achievement_king_of_kings = "YOUR_ACHIEVEMENT_KING_OF_KINGS_ID"; // UntranslatedAchievement
	public const string achievement_pro_swipper = "YOUR_ACHIEVEMENT_PRO_SWIPPER_ID"; // UntranslatedAchievement
	public const string achievement_taking_the_high_road = "YOUR_ACHIEVEMENT_TAKING_THE_HIGH_ROAD_ID"; // UntranslatedAchievement
	public const string achievement_the_strategist = "YOUR_ACHIEVEMENT_THE_STRATEGIST_ID"; // UntranslatedAchievement
	public const string achievement_the_legend = "YOUR_ACHIEVEMENT_THE_LEGEND_ID"; // UntranslatedAchievement
	public const string achievement_expert = "YOUR_ACHIEVEMENT_EXPERT_ID"; // UntranslatedAchievement
	public const string achievement_silver_medalist = "YOUR_ACHIEVEMENT_SILVER_MEDALIST_ID"; // UntranslatedAchievement
	/// <summary>
	/// No constant in GPGSIds has this value.
	/// </summary>
	public const string achievement_the_yogi = "YOUR_ACHIEVEMENT_THE_YOGI_ID"; // UntranslatedAchievement
	public const string achievement_king_of_the_world = "YOUR_ACHIEVEMENT_KING_OF_THE_WORLD_ID"; // UntranslatedAchievement
	/// <summary>
	/// Its value equals achievement_under_taker in GPGSIds, so code moving between the two classes
	/// must change the name as well.
	/// </summary>
	public const string achievement_the_under_taker = "YOUR_ACHIEVEMENT_THE_UNDER_TAKER_ID"; // UntranslatedAchievement
	public const string achievement_bronze_medalist = "YOUR_ACHIEVEMENT_BRONZE_MEDALIST_ID"; // UntranslatedAchievement
	public const string leaderboard_falling_city = "YOUR_LEADERBOARD_FALLING_CITY_ID"; // UntranslatedLeaderboard
	public const string leaderboard_rocky_cave = "YOUR_LEADERBOARD_ROCKY_CAVE_ID"; // UntranslatedLeaderboard
	/// <summary>
	/// Like achievement_the_yogi, this value has no counterpart in GPGSIds.
	/// </summary>
	public const string achievement_the_mechanic = "YOUR_ACHIEVEMENT_THE_MECHANIC_ID"; // UntranslatedAchievement
	/// <summary>
	/// Members are read by name, so their order here carries no meaning, and a new id can be added
	/// at any position without affecting the others.
	/// </summary>
	public const string achievement_undisputed_legend = "YOUR_ACHIEVEMENT_UNDISPUTED_LEGEND_ID"; // UntranslatedAchievement
}
