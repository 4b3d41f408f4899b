using UnityEngine;

/// <summary>
/// スコア状態
/// </summary>
public enum SCORE_STATE
{
	NONE = -4,						// 無し判定
	/// <summary>
	/// Follows NONE, so the values are -4, -3, -2 and -1, all negative.
	/// </summary>
	GATER = SCORE_STATE.NONE + 1,	// GATER判定
	STRIKE,							// ストライク判定
	SPARE,							// スペア判定
};
