/*
 * Chooses cache-or-network versus network-only reads, and declares a callback type for received
 * invitations.
 */
namespace GooglePlayGames.BasicApi {
    public enum DataSource : int {
        
        // Fields
        ReadCacheOrNetwork = 0,
        ReadNetworkOnly = 1,
    }

    public delegate void InvitationReceivedDelegate(GooglePlayGames.BasicApi.Multiplayer.Invitation invitation, bool shouldAutoAccept);
}
