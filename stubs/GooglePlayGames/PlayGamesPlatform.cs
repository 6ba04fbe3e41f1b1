// Stand-in for the Play Games sign-in and leaderboard service: it signs the local player in and
// keeps each leaderboard's best score in memory.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		public static bool DebugLogEnabled;

		bool signedIn;
		readonly Dictionary<string, long> best = new Dictionary<string, long>();

		public static PlayGamesPlatform Activate()
		{
			Log("Activate");
			if (!(Social.Active is PlayGamesPlatform))
				Social.Active = new PlayGamesPlatform();
			return (PlayGamesPlatform)Social.Active;
		}

		public ILocalUser localUser => this;

		public void Authenticate(Action<bool> callback)
		{
			Log("Authenticate");
			signedIn = true;
			callback(true);
		}

		/// <summary>Answers false unless signed in; keeps the board's best score.</summary>
		public void ReportScore(long score, string board, Action<bool> callback)
		{
			Log("ReportScore " + score + " to " + board);
			if (signedIn && (!best.TryGetValue(board, out long old) || score > old))
				best[board] = score;
			callback(signedIn);
		}

		public void ShowLeaderboardUI()
		{
			Log("ShowLeaderboardUI");
			foreach (KeyValuePair<string, long> board in best)
				Console.WriteLine("Leaderboard " + board.Key + ": " + board.Value);
		}

		static void Log(string call)
		{
			if (DebugLogEnabled)
				Console.WriteLine("[Play Games] " + call);
		}
	}
}
