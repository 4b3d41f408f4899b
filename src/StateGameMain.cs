using UnityEngine;

/// <summary>
/// The main game.
/// </summary>
public class StateGameMain
{
	// プレイヤー毎のゾンビポイント
	public static int[] BreakPointPlayer = new int[4];
}
