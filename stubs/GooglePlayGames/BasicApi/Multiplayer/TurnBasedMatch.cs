// Stand-in for the Play Games plugin's turn-based match; the game uses no multiplayer.
namespace GooglePlayGames.BasicApi.Multiplayer
{
	public class TurnBasedMatch
	{
	}
}
