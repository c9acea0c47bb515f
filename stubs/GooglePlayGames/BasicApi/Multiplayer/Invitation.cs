// Stand-in for the Play Games plugin's invitation; the game uses no multiplayer.
namespace GooglePlayGames.BasicApi.Multiplayer
{
	public class Invitation
	{
	}
}
