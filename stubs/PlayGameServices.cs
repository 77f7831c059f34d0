// Stand-in for the Play Game Services plug-in (a sign-in service is not rebuilt):
// it signs in at once, raises signedInEvent, and prints what the service is asked.
using System;
using UnityEngine;

namespace Prime31
{
	public class PlayGameServices
	{
		public static Action signedInEvent;
		static bool signedIn;

		public static bool isSignedIn()
		{
			return signedIn;
		}

		public static void authenticate()
		{
			signedIn = true;
			Debug.Log("Play Games: signed in");
			signedInEvent?.Invoke();
		}

		public static void signOut()
		{
			signedIn = false;
			Debug.Log("Play Games: signed out");
		}

		public static void showAchievements()
		{
			Debug.Log("Play Games: achievements shown");
		}

		public static void showLeaderboard(string leaderboardId)
		{
			Debug.Log("Play Games: leaderboard " + leaderboardId + " shown");
		}

		public static void submitScore(string leaderboardId, long score)
		{
			Debug.Log("Play Games: score " + score + " submitted to " + leaderboardId);
		}

		public static void unlockAchievement(string achievementId)
		{
			Debug.Log("Play Games: achievement " + achievementId + " unlocked");
		}
	}
}
