using UnityEngine;

/// <summary>
/// The sound and music settings, kept in PlayerPrefs as 1 (on) or 0 (off); both are on until set off.
/// </summary>
public class Constants
{
	public static bool isSoundOn()
	{
		return PlayerPrefs.GetInt("Sound", 1) == 1;
	}

	public static bool isMusicOn()
	{
		return PlayerPrefs.GetInt("Music", 1) == 1;
	}
}
