/*
 * Two leaderboard collection kinds, Public and Social, numbered 1 and 2.
 */
using GooglePlayGames.BasicApi.Multiplayer;


namespace GooglePlayGames.BasicApi
	{
	// exact values matter
	public enum LeaderboardCollection
		{
		Public = 1,
		Social = 2
		}
	}
