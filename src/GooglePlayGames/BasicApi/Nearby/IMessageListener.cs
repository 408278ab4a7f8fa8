/*
 * A listener that receives a remote endpoint's bytes with a reliability flag, and is told when
 * that endpoint disconnects.
 */
namespace GooglePlayGames.BasicApi.Nearby
	{
	public interface IMessageListener
		{
		void OnMessageReceived(string remoteEndpointId, byte[] data, bool isReliableMessage);

		void OnRemoteEndpointDisconnected(string remoteEndpointId);
		}
	}
