namespace GooglePlayGames.BasicApi
{
    using GooglePlayGames.BasicApi.Multiplayer;

    /// <summary> Delegate for method called when an invitation is received. </summary>
    /// <param name="invitation"> The <see cref="Invitation">invitation</see> that was received.
    /// </param>
    /// <param name="shouldAutoAccept"> Value indicating whether invitation should be accepted.
    /// </param>
    public delegate void InvitationReceivedDelegate(Invitation invitation, bool shouldAutoAccept);
}
