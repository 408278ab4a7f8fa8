namespace GooglePlayGames.BasicApi
	{
	// exact values matter
	public enum LeaderboardStart
		{
		/// <summary>
		/// Values start at 1, so default(LeaderboardStart) is 0 and names no member.
		/// </summary>
		TopScores = 1,
		PlayerCentered = 2,
		}
	}
