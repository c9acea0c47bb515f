// Stand-in for the Play Games plugin's platform, written from the game's calls: the
// ISocialPlatform that hands each call to the IPlayGamesClient of this device.
using System;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		private readonly IPlayGamesClient client;

		private PlayGamesPlatform(IPlayGamesClient client)
		{
			this.client = client;
		}

		// Makes Play Games the platform that Social calls go to
		public static void Activate()
		{
			Social.Active = new PlayGamesPlatform(PlayGamesClientFactory.GetPlatformPlayGamesClient());
		}

		public ILocalUser localUser { get { return this; } }

		public bool authenticated { get { return client.IsAuthenticated(); } }

		public void Authenticate(Action<bool> callback)
		{
			client.Authenticate(callback);
		}

		public void SignOut()
		{
			client.SignOut();
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			client.ReportProgress(achievementID, progress, callback);
		}

		public void IncrementAchievement(string achievementID, int steps, Action<bool> callback)
		{
			client.IncrementAchievement(achievementID, steps, callback);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			client.SubmitScore(board, score, callback);
		}

		public void ShowAchievementsUI()
		{
			client.ShowAchievementsUI();
		}

		public void ShowLeaderboardUI()
		{
			client.ShowLeaderboardUI();
		}
	}
}
