/*
 * A callback type that receives a TurnBasedMatch and an auto-launch flag.
 */
namespace GooglePlayGames.BasicApi.Multiplayer
	{
	public delegate void MatchDelegate(TurnBasedMatch match, bool shouldAutoLaunch);
	}
