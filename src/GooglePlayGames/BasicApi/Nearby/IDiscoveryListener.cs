/*
 * Callbacks for found and lost endpoints, where found carries full details and lost only the id,
 * plus initialization outcomes.
 */
namespace GooglePlayGames.BasicApi.Nearby {
    
    
    // Listener for discovery callbacks.
    public interface IDiscoveryListener {
        
        // Methods
        void OnEndpointFound(EndpointDetails discoveredEndpoint);
        void OnEndpointLost(string lostEndpointId);
    }
    public enum InitializationStatus : int {
        
        // Fields
        Success = 0,
        VersionUpdateRequired = 1,
        InternalError = 2,
    }
}
