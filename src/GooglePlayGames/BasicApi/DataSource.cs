/*
 * An enum with two values that chooses between cache-or-network reads and network-only reads.
 */
namespace GooglePlayGames.BasicApi
	{
	public enum DataSource
		{
		ReadCacheOrNetwork,

		ReadNetworkOnly
		}
	}
