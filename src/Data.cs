using UnityEngine;

/// <summary>
/// The saved options. A Get is true when the stored value is 0, and a Set stores the value given.
/// </summary>
public static class Data
{
	public static bool GetSEEnable()
	{
		return PlayerPrefs.GetInt(Property.SaveVersion() + "SOUND_SE_MUTE", 0) == 0;
	}

	public static void SetSEEnable(int value)
	{
		PlayerPrefs.SetInt(Property.SaveVersion() + "SOUND_SE_MUTE", value);
	}

	public static bool GetBgmEnable()
	{
		return PlayerPrefs.GetInt(Property.SaveVersion() + "SOUND_BGM_MUTE", 0) == 0;
	}

	public static void SetBgmEnable(int value)
	{
		PlayerPrefs.SetInt(Property.SaveVersion() + "SOUND_BGM_MUTE", value);
	}

	public static bool GetScreenLockEnable()
	{
		return PlayerPrefs.GetInt(Property.SaveVersion() + "SCREEN_LOCK", 0) == 0;
	}

	// 0 lets the device sleep as the system says, 1 keeps it awake.
	public static void SetScreenLockEnable(int value)
	{
		PlayerPrefs.SetInt(Property.SaveVersion() + "SCREEN_LOCK", value);
		Screen.sleepTimeout = value == 0 ? SleepTimeout.SystemSetting : SleepTimeout.NeverSleep;
	}
}
