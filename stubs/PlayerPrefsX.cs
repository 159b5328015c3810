// Stand-in for the PlayerPrefsX helper: a bool kept as 1/0 in PlayerPrefs.
using UnityEngine;

public static class PlayerPrefsX
{
	public static bool GetBool(string key) { return PlayerPrefs.GetInt(key) == 1; }
	public static void SetBool(string key, bool value) { PlayerPrefs.SetInt(key, value ? 1 : 0); }
}
