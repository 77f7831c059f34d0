// Stand-in for the ad network's script (ads are not rebuilt): it prints which page's ad it shows, at which level.
using UnityEngine;

public class gameConfigs : MonoBehaviour {

	public static gameConfigs mee;
	public static string MENU_page = "menu";
	public static string INGAME_page = "in-game";
	public static string LEVELCOMPLETE_page = "level complete";
	public static string LEVELFAIL_page = "level fail";
	// The PlayerPrefs key that the remove-ads purchase sets to "true".
	public static string NoAdsDone = "NoAdsDone";

	void Awake()
	{
		mee = this;
	}

	public void runActions(string page, int level)
	{
		if(PlayerPrefs.GetString(NoAdsDone) != "true")
		{
			Debug.Log("Ad shown: " + page + " page, level " + level);
		}
	}

	public void loadAdmobForMenu()
	{
		Debug.Log("AdMob loaded for the menu");
	}
}
