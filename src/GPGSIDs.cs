/// <summary>
/// Holds a single compile-time string constant used as a leaderboard identifier.
/// </summary>
public static class GPGSIDs
	{
	public const string leaderboard_quaser_leaderboard = "LEADERBOARD_ID_PLACEHOLDER";
	}
