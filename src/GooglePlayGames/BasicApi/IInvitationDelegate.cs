/*
 * A callback type that receives an Invitation and an auto-accept flag.
 */
using GooglePlayGames.BasicApi.Multiplayer;


namespace GooglePlayGames.BasicApi
	{
	public delegate void InvitationReceivedDelegate(Invitation invitation, bool shouldAutoAccept);
	}
