/*
 * Callbacks for incoming byte messages, flagged reliable or not, and for remote endpoint
 * disconnects.
 */
namespace GooglePlayGames.BasicApi.Nearby {
    // Listener for message callbacks.
    public interface IMessageListener {
        // Methods
        void OnMessageReceived(string remoteEndpointId, byte[] data, bool isReliableMessage);
        void OnRemoteEndpointDisconnected(string remoteEndpointId);
    }
}
