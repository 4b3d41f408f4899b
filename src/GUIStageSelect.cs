using UnityEngine;

/// <summary>
/// The stage-select panel. The static flags tell it how it was reached.
/// </summary>
public class GUIStageSelect : TweenMover
{
	public static bool StageStartFlag;
	public static bool NextStateFlag;
	public static bool RetireFlag;
}
