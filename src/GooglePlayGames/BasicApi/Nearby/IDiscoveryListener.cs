/*
 * A listener told an endpoint's details when it is found, and its id when it is lost.
 */
using GooglePlayGames.BasicApi.Nearby;


namespace GooglePlayGames.BasicApi.Nearby
	{
	public interface IDiscoveryListener
		{
		void OnEndpointFound(EndpointDetails discoveredEndpoint);

		void OnEndpointLost(string lostEndpointId);
		}
	}
