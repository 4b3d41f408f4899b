using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's texts: the Japanese ones under their key, the English ones under "en_" + key.
/// </summary>
public static class GameStrings
{
	private static readonly Dictionary<string, string> s_Strings = new Dictionary<string, string>
	{
		{ "OptionBGM", "BGM" },
		{ "OptionSE", "効果音" },
		{ "OptionSleep", "スリープ" },
		{ "PLAYER", "プレイヤー" },
		{ "asta", "×" },
		{ "Retire", "リタイアしますか？" },
		{ "YES", "はい" },
		{ "NO", "いいえ" },
		{ "en_OptionBGM", "BGM" },
		{ "en_OptionSE", "SE" },
		{ "en_OptionSleep", "Sleep" },
		{ "en_PLAYER", "PLAYER" },
		{ "en_asta", "x" },
		{ "en_Retire", "Retire?" },
		{ "en_YES", "YES" },
		{ "en_NO", "NO" },
	};

	public static string GetString(string key)
	{
		return s_Strings[Util.language() + key];
	}
}
