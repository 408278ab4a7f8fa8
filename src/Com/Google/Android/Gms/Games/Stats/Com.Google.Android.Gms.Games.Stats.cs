/*
 * Declares a stats loader that takes an API client and a bool flag and returns a pending result,
 * plus a result type that exposes PlayerStats.
 */
using Com.Google.Android.Gms.Common.Api;
using Com.Google.Android.Gms.Games;

namespace Com.Google.Android.Gms.Games.Stats
	{
	public interface Stats
		{
		PendingResult<Stats_LoadPlayerStatsResultObject> loadPlayerStats(GoogleApiClient arg_GoogleApiClient_1, bool arg_bool_2);
		}
	public interface Stats_LoadPlayerStatsResult : Result
		{
		PlayerStats getPlayerStats();
		}
	}
