// Stand-in for Play Games services on a device: it signs the player in and, while signed in,
// keeps each achievement's progress and each leaderboard's best score for the process's life.
using System;
using System.Collections.Generic;
using System.Linq;
using GooglePlayGames.BasicApi;
using UnityEngine;

namespace GooglePlayGames.Android
{
	public class AndroidClient : IPlayGamesClient
	{
		// The service's store, shared by every client
		private static readonly Dictionary<string, double> achievements = new Dictionary<string, double>();
		private static readonly Dictionary<string, long> scores = new Dictionary<string, long>();

		private bool signedIn;

		public void Authenticate(Action<bool> callback)
		{
			signedIn = true;
			callback(true);
		}

		public bool IsAuthenticated()
		{
			return signedIn;
		}

		public void SignOut()
		{
			signedIn = false;
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			if (signedIn)
				achievements[achievementID] = progress;
			callback(signedIn);
		}

		public void IncrementAchievement(string achievementID, int steps, Action<bool> callback)
		{
			if (signedIn)
				achievements[achievementID] = achievements.GetValueOrDefault(achievementID) + steps;
			callback(signedIn);
		}

		public void SubmitScore(string leaderboardID, long score, Action<bool> callback)
		{
			if (signedIn && (!scores.ContainsKey(leaderboardID) || score > scores[leaderboardID]))
				scores[leaderboardID] = score;
			callback(signedIn);
		}

		public void ShowAchievementsUI()
		{
			Debug.Log("Achievements: " + string.Join(", ", achievements.Select(o => o.Key + " " + o.Value)));
		}

		public void ShowLeaderboardUI()
		{
			Debug.Log("Leaderboards: " + string.Join(", ", scores.Select(o => o.Key + " " + o.Value)));
		}
	}
}
