/*
 * Declares a callback type receiving an Invitation plus a shouldAutoAccept flag.
 */
namespace GooglePlayGames.BasicApi
{
    using GooglePlayGames.BasicApi.Multiplayer;

    public delegate void InvitationReceivedDelegate(Invitation invitation, bool shouldAutoAccept);
}
