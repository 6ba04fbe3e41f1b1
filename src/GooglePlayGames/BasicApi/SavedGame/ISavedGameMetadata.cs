/*
 * Read-only saved game metadata: open state, filename, description, cover image URL, total
 * playtime and last-modified time.
 */
namespace GooglePlayGames.BasicApi.SavedGame
{
    using System;

    /// <summary>Saved game metadata object.</summary>
    public interface ISavedGameMetadata
    {
        bool IsOpen { get; }

        string Filename { get; }

        string Description { get; }

        string CoverImageURL { get; }

        TimeSpan TotalTimePlayed { get; }

        DateTime LastModifiedTimestamp { get; }
    }
}
