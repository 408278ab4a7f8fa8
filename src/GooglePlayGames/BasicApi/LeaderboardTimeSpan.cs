namespace GooglePlayGames.BasicApi
	{
	// exact values matter
	public enum LeaderboardTimeSpan
		{
		/// <summary>
		/// Values start at 1, so default(LeaderboardTimeSpan) is 0 and names no member.
		/// </summary>
		Daily = 1,
		Weekly = 2,
		AllTime = 3
		}
	}
