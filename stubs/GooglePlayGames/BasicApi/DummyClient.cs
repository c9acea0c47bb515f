// Stand-in for the Play Games plugin's editor client: Play Games can't be reached from the
// editor, so it never signs in and every call answers false.
using System;
using UnityEngine;

namespace GooglePlayGames.BasicApi
{
	public class DummyClient : IPlayGamesClient
	{
		private static bool LogUsage()
		{
			Debug.Log("Play Games is not available in the editor");
			return false;
		}

		public void Authenticate(Action<bool> callback) { callback(LogUsage()); }
		public bool IsAuthenticated() { return LogUsage(); }
		public void SignOut() { LogUsage(); }
		public void ReportProgress(string achievementID, double progress, Action<bool> callback) { callback(LogUsage()); }
		public void IncrementAchievement(string achievementID, int steps, Action<bool> callback) { callback(LogUsage()); }
		public void SubmitScore(string leaderboardID, long score, Action<bool> callback) { callback(LogUsage()); }
		public void ShowAchievementsUI() { LogUsage(); }
		public void ShowLeaderboardUI() { LogUsage(); }
	}
}
