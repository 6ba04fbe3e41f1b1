namespace GooglePlayGames
{
    using System;

    /// <summary>
    /// Delegate type used internally for signaling a method has completed.
    /// It will report an primitive Boolean result type on completion.
    /// </summary>
    /// <param name="id">Unique identifier of the operation being reported</param>
    /// <param name="progress">Result of the operation being reported</param>
    /// <param name="callback">Callback to signal for continuation</param>
    internal delegate void ReportProgress(string id, double progress, Action<bool> callback);
}
