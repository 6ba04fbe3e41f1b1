namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>Delegate function for saved game conflict resolution</summary>
    public delegate void ConflictCallback(
        IConflictResolver resolver,
        ISavedGameMetadata original,
        byte[] originalData,
        ISavedGameMetadata unmerged,
        byte[] unmergedData);

    /// <summary>Resolves a conflict between two versions of a saved game.</summary>
    public interface IConflictResolver
    {
        /// <summary>
        ///  signals the chosen merge result to the conflict resolver to
        ///  allow potential state changes in the resolver to get sent back update
        ///  the native SDK.
        /// </summary>
        /// <param name="chosenMetadata">The chosen metadata to merge.</param>
        void ChooseMetadata(ISavedGameMetadata chosenMetadata);
    }
}
