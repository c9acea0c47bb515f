// Stand-in for the Play Games plugin's client interface: the members that PlayGamesPlatform calls.
using System;

namespace GooglePlayGames.BasicApi
{
	public interface IPlayGamesClient
	{
		void Authenticate(Action<bool> callback);
		bool IsAuthenticated();
		void SignOut();
		void ReportProgress(string achievementID, double progress, Action<bool> callback);
		void IncrementAchievement(string achievementID, int steps, Action<bool> callback);
		void SubmitScore(string leaderboardID, long score, Action<bool> callback);
		void ShowAchievementsUI();
		void ShowLeaderboardUI();
	}
}
