namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Available data sources when loading saved game data.
    /// </summary>
    public enum DataSource
    {
        /// <summary>
        /// Attempt to read from the cache then try reading from the network.
        /// </summary>
        ReadCacheOrNetwork = 0,

        /// <summary>
        /// Attempt to read from the network, rather than using the cache.
        /// </summary>
        ReadNetworkOnly = 1
    }
}
