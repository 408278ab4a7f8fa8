// Stand-in for Unity's Social API as the sign-in and achievements service (not rebuilt): there is no account
// here, so every report and sign-in calls back false. Each call prints one line with what the game asked.
using System;

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		void Authenticate(Action<bool> callback);
	}
}

namespace UnityEngine
{
	public static class Social
	{
		class NoAccount : SocialPlatforms.ILocalUser
		{
			public void Authenticate(Action<bool> callback)
			{
				Console.WriteLine("[social] Authenticate: no account here");
				callback(false);
			}
		}

		public static SocialPlatforms.ILocalUser localUser { get; } = new NoAccount();

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Console.WriteLine(FormattableString.Invariant($"[social] ReportProgress {achievementID} {progress}: no account here"));
			callback(false);
		}

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			Console.WriteLine($"[social] ReportScore {score} to {board}: no account here");
			callback(false);
		}

		public static void ShowAchievementsUI() => Console.WriteLine("[social] ShowAchievementsUI: no account here");

		public static void ShowLeaderboardUI() => Console.WriteLine("[social] ShowLeaderboardUI: no account here");
	}
}
