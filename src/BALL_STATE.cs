/// <summary>
/// ボール状態
/// </summary>
public enum BALL_STATE
{
	/// <summary>
	/// NONE lies below the range. WAIT is 0, so NUM, 7, counts the states from WAIT to TUTORIAL.
	/// </summary>
	NONE = -1,	// 無し

	WAIT = 0,	// ボールは待機中
	PUT,		// ボールはレーンに設置されております
	SHOOT,		// ボール投球
	AFTER_RELEASE,	// 投げ終わってちょっとたったぐらい
	ATTACK,		// ゾンビにダメージ
	FALL,		// <味方>ボールが穴に落ちました, <敵>PIN撃ち
	TUTORIAL,

	NUM,		// 最大数
}
