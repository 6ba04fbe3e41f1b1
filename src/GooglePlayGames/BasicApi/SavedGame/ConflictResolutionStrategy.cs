namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// The conflict resolution strategies available to resolve
    /// a conflict resulting from a concurrent save of a saved game.
    /// </summary>
    public enum ConflictResolutionStrategy
    {
        /// <summary>
        /// The explicit values stay fixed even if the members are reordered.
        /// </summary>
        UseLongestPlaytime = 0,
        UseOriginal = 1,
        UseUnmerged = 2,
    }
}
