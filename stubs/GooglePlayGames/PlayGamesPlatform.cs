// Stand-in for Google Play Games (GooglePlayGames): signing in succeeds, each leaderboard keeps its
// best reported score, and showing a leaderboard prints it.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		private static PlayGamesPlatform instance;

		private Dictionary<string, long> bestScores = new Dictionary<string, long>();

		public static PlayGamesPlatform Instance
		{
			get { return instance ?? (instance = new PlayGamesPlatform()); }
		}

		public bool authenticated { get; private set; }

		public ILocalUser localUser
		{
			get { return this; }
		}

		public static void Activate()
		{
			Social.Active = Instance;
		}

		public void Authenticate(Action<bool> callback)
		{
			authenticated = true;
			Console.WriteLine("play games: signed in");
			callback(true);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			// Scores stay in this object's memory, with the larger one kept per board; Google Play
			// Games keeps leaderboards on its servers.
			bestScores[board] = Math.Max(score, bestScores.GetValueOrDefault(board));
			callback(true);
		}

		public void ShowLeaderboardUI(string board)
		{
			Console.WriteLine("play games: leaderboard " + board + ", best " + bestScores.GetValueOrDefault(board));
		}
	}
}

namespace GooglePlayGames.BasicApi
{
}
