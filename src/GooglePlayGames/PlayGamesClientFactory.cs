/*
 * Chooses the Play Games client by environment: a dummy client inside the editor and the Android
 * client everywhere else.
 */
using GooglePlayGames.Android;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames
{
	internal class PlayGamesClientFactory
	{
		internal static IPlayGamesClient GetPlatformPlayGamesClient()
		{
			if (UnityEngine.Application.isEditor)
			{
				return new DummyClient();
			}

			return new AndroidClient();
		}
	}
}
