using UnityEngine;

/// <summary>
/// The game's settings.
/// </summary>
public static class Property
{
	public static int soundResume;
	public static bool analytics = false;
	// The game's own language; every other language gets the "en_" texts.
	public static SystemLanguage targetLanguage = SystemLanguage.Japanese;
	public static bool logging = false;
	public static string logfile = "log.txt";
	public static bool release = false;

	// 保存キーの接頭辞
	public static string SaveVersion()
	{
		return "V1_";
	}
}
