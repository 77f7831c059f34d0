using UnityEngine;

public class GameConfigs2015 : MonoBehaviour {

	// Set by AdsManager before it asks to sign in: what to show once sign-in succeeds.
	public static bool ShowAchievementsOnSignIn;
	public static bool ShowLeaderBoardsOnSignIn;

	void Start () {
		Prime31.PlayGameServices.signedInEvent += signedInEvent;
	}

	void signedInEvent()
	{
		if(ShowAchievementsOnSignIn)
		{
			ShowAchievementsOnSignIn = false;
			Prime31.PlayGameServices.showAchievements();
		}
		if(ShowLeaderBoardsOnSignIn)
		{
			ShowLeaderBoardsOnSignIn = false;
			Prime31.PlayGameServices.showLeaderboard(GSConfig.LeaderBoardID);
		}
	}
}
