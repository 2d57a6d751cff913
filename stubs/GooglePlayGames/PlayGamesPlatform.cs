// Stand-in for the Play Games sign-in service (GooglePlayGames.PlayGamesPlatform), which cannot be
// had here. Sign-in succeeds; each screen it would show and each report it would send is printed,
// and a report calls back true.
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		public static bool DebugLogEnabled;
		bool signedIn;

		public static void Activate ()
		{
			Social.Active = new PlayGamesPlatform ();
		}

		public ILocalUser localUser { get { return this; } }

		public bool authenticated { get { return signedIn; } }

		public void Authenticate (Action<bool> callback)
		{
			if (!signedIn)
				Engine.Print ("[play games] signed in");
			signedIn = true;
			callback (true);
		}

		public void ShowLeaderboardUI (string board)
		{
			Engine.Print ("[play games] leaderboard " + board);
		}

		public void ShowAchievementsUI ()
		{
			Engine.Print ("[play games] achievements");
		}

		public void ReportScore (long score, string board, Action<bool> callback)
		{
			Engine.Print ("[play games] score " + score + " to " + board);
			callback (true);
		}

		public void ReportProgress (string achievementID, double progress, Action<bool> callback)
		{
			Engine.Print ("[play games] achievement " + achievementID + " at " + progress);
			callback (true);
		}
	}
}
