/*
 * An internal interface that yields the email (directly or by callback), an access token and an id
 * token for a server client id, and that sets a rationale string.
 */
using System;
using GooglePlayGames.BasicApi;
using GooglePlayGames.OurUtils;


namespace GooglePlayGames
	{
	internal interface TokenClient
		{
		string GetEmail();

		void GetEmail(Action<CommonStatusCodes, string> callback);

		string GetAccessToken();

		void GetIdToken(string serverClientId, Action<string> idTokenCallback);

		void SetRationale(string rationale);
		}
	}
