namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>Status of a saved game request.</summary>
    public enum SavedGameRequestStatus
    {
        /// <summary>The request completed successfully.</summary>
        Success = 1,

        /// <summary>The request timed out.</summary>
        TimeoutError = -1,

        /// <summary>The request failed for an internal error.</summary>
        InternalError = -2,

        /// <summary>The user is not logged in.</summary>
        AuthenticationError = -3,

        /// <summary>
        /// The request failed due to being badly formed or a parameter was invalid.
        /// </summary>
        BadInputError = -4,
    }
}
