namespace GooglePlayGames.BasicApi.Multiplayer {
    // Used to communicate match state changes to the game
    public delegate void MatchDelegate(GooglePlayGames.BasicApi.Multiplayer.TurnBasedMatch match, bool shouldAutoLaunch);
}
