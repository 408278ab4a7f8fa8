/*
 * An internal interface that builds a platform configuration, creates a TokenClient for a player
 * id with a reset flag, and fetches player stats through a native pointer.
 */
using System;
using GooglePlayGames.Native.PInvoke;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Multiplayer;
using GooglePlayGames.BasicApi.SavedGame;
using GooglePlayGames.OurUtils;


namespace GooglePlayGames
	{
	internal interface IClientImpl
		{
		PlatformConfiguration CreatePlatformConfiguration();

		TokenClient CreateTokenClient(string playerId, bool reset);

		void GetPlayerStats(IntPtr apiClientPtr, Action<CommonStatusCodes, PlayerStats> callback);
		}
	}
