namespace GooglePlayGames.BasicApi.Multiplayer
{
    /// <summary> Delegate called when a turn-based match has an update.  </summary>
    public delegate void MatchDelegate(TurnBasedMatch match, bool shouldAutoLaunch);
}
