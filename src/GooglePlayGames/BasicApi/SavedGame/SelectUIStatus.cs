namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>Status for an operation to get the saved game UI.</summary>
    public enum SelectUIStatus
    {
        /// <summary>A saved game is selected.</summary>
        SavedGameSelected = 1,

        /// <summary>The UI was closed by the user.</summary>
        UserClosedUI = 2,

        /// <summary>Failed for an internal error.</summary>
        InternalError = -1,

        /// <summary>Failed by timing out.</summary>
        TimeoutError = -2,

        /// <summary>Failed due to not being logged in.</summary>
        AuthenticationError = -3,

        /// <summary>
        /// The request failed due to being badly formed or a parameter was invalid.
        /// </summary>
        BadInputError = -4
    }
}
