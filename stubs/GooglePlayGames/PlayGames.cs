// Stand-in for Google Play Games: no account or server. The player signs in when asked (the answer
// comes in the next frame), and each leaderboard keeps its highest score in memory.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		static PlayGamesPlatform instance;
		readonly Dictionary<string, long> scores = new Dictionary<string, long>();
		public bool authenticated { get; private set; }
		public ILocalUser localUser => this;

		public static void Activate() => Social.Active = instance ??= new PlayGamesPlatform();

		public void Authenticate(Action<bool> callback) => Engine.later.Add(new KeyValuePair<int, Action>(Time.frameCount, () =>
		{
			authenticated = true;
			Console.WriteLine("Signed in to Google Play Games");
			callback(true);
		}));

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			Console.WriteLine("Score " + score + " sent to " + board);
			if (!scores.TryGetValue(board, out long best) || score > best) scores[board] = score;
			callback(true);
		}

		public void ShowLeaderboardUI()
		{
			Console.WriteLine("Leaderboards shown");
			foreach (var s in scores) Console.WriteLine("Leaderboard " + s.Key + ": " + s.Value);
		}
	}
}
