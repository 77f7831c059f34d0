// Small replacement for the PlayerPrefsX array helper: an array kept in PlayerPrefs under one key, a line each.
using UnityEngine;

public class PlayerPrefsX
{
	public static void SetStringArray(string key, string[] array)
	{
		PlayerPrefs.SetString(key, string.Join("\n", array));
	}
}
