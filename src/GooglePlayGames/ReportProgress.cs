/*
 * A delegate that reports a double progress value for an id and calls back with a bool.
 */
using System;
using GooglePlayGames.Native;
using GooglePlayGames.Native.PInvoke;
using UnityEngine.SocialPlatforms;


namespace GooglePlayGames
	{
	internal delegate void ReportProgress(string id, double progress, Action<bool> callback);
	}
