/*
 * Routes the game's ad requests and Play Games actions to other singletons. Menu and in-game
 * requests go straight to gameConfigs.mee.runActions with a page constant and the level.
 * Level-complete and level-fail requests store the level in LevelCount and reach runActions 0.3
 * seconds later through Invoke. Every ad path runs only on Android. Sign-in, achievement and
 * leaderboard calls go to the Play Games plugin, setting GameConfigs2015 flags when a screen is
 * requested while signed out.
 */
using UnityEngine;

public class AdsManager : MonoBehaviour {



	private int LevelCount;
	/// <summary>
	/// Assigned in Awake, so other scripts can use it only after this object has awoken; a later
	/// instance replaces it.
	/// </summary>
	public static AdsManager mee;

	void Awake()
	{
		mee = this;
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void MenuAd(int CurrentLevel)
	{
		if(Application.platform == RuntimePlatform.Android)
		{
			// Stored only as a record here; this path passes CurrentLevel directly.
			LevelCount = CurrentLevel;

			if(gameConfigs.mee)
			{
				gameConfigs.mee.runActions(gameConfigs.MENU_page,CurrentLevel);
			}
		}
	}

	public void IngameAd(int CurrentLevel)
	{

		if(Application.platform == RuntimePlatform.Android)
		{
			LevelCount = CurrentLevel;
			if(gameConfigs.mee)
			{
				gameConfigs.mee.runActions(gameConfigs.INGAME_page,CurrentLevel);
			}
			
		}

	}

	public void LevelCompAd(int CurrentLevel)
	{

		if(Application.platform == RuntimePlatform.Android)
		{
			LevelCount = CurrentLevel;
			// Invoke finds LC_WITH_DELAY by its name string, so renaming that method stops this
			// call without an error. LevelCount carries the level across the delay, and a second
			// call within 0.3 s overwrites it before the first runs.
			Invoke("LC_WITH_DELAY",0.3f);

		}
			}

	public void LevelFailAd(int CurrentLevel)
	{

		if(Application.platform == RuntimePlatform.Android)
		{
			LevelCount = CurrentLevel;
			Invoke("LF_WITH_DELAY",0.3f);
			
		}

	}

	public void LC_WITH_DELAY()
	{

		if(gameConfigs.mee)
		{
			gameConfigs.mee.runActions(gameConfigs.LEVELCOMPLETE_page,LevelCount);
		}
		
	}

	public void LF_WITH_DELAY()
	{
		if(gameConfigs.mee)
		{
			gameConfigs.mee.runActions(gameConfigs.LEVELFAIL_page,LevelCount);
		}
		
	}



#region Gplus LeaderBoard
	
	public void PushLeaderBoardScore(long score)
	{
		Prime31.PlayGameServices.submitScore(GSConfig.LeaderBoardID, score);
	}
	
	
	
	/// <summary>
	/// Acts as a toggle: signs out when signed in, otherwise starts sign-in. Both branches clear
	/// the show-achievements flag, so signing in from here does not request that screen.
	/// </summary>
	public void Authenticate()
	{
		
		if(Prime31.PlayGameServices.isSignedIn())
		{
			GameConfigs2015.ShowAchievementsOnSignIn = false;
			Prime31.PlayGameServices.signOut();
		}
		else
		{
			GameConfigs2015.ShowAchievementsOnSignIn = false;
			Prime31.PlayGameServices.authenticate();
		}
	}

	public void ShowAchievements()
	{
		
		if(Prime31.PlayGameServices.isSignedIn())
		{
			GameConfigs2015.ShowAchievementsOnSignIn = false;
			Prime31.PlayGameServices.showAchievements();
		}
		else
		{
			// Records that achievements were asked for while signed out, then starts
			// authentication instead of showing them.
			GameConfigs2015.ShowAchievementsOnSignIn = true;
			Prime31.PlayGameServices.authenticate();
		}
	}

	public void ShowLeaderBoard()
	{
		if(Prime31.PlayGameServices.isSignedIn())
		{
			GameConfigs2015.ShowLeaderBoardsOnSignIn = false;
			Prime31.PlayGameServices.showLeaderboard(GSConfig.LeaderBoardID);
		}
		else
		{
			GameConfigs2015.ShowLeaderBoardsOnSignIn = true;
			Prime31.PlayGameServices.authenticate();
		}
	}

	public void loadAdmobNow()
	{
		gameConfigs.mee.loadAdmobForMenu();

	}
	
#endregion

#region Achievemnet Methord


	public void UnlockAchivement(string achievementId)
	{
		Prime31.PlayGameServices.unlockAchievement(achievementId);
	}
#endregion

#region rateME



	public void rateMeURL()
	{
		Application.OpenURL ("market://details?id=com.pelvivik.tstg");
	}


#endregion HideGplusButton


	public void HideGplus()
	{
		PlusButtonsAPIExample.mee.HideButtons ();
	}



}
