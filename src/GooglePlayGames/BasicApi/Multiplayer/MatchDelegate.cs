/*
 * Declares a callback type receiving a TurnBasedMatch plus a shouldAutoLaunch flag.
 */
namespace GooglePlayGames.BasicApi.Multiplayer
{
    public delegate void MatchDelegate(TurnBasedMatch match, bool shouldAutoLaunch);
}
