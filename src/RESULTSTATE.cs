using UnityEngine;

/// <summary>
/// リザルト状態
/// </summary>
public enum RESULTSTATE
{
	NONE	= -1,		// 無し
	
	/// <summary>
	/// INIT is pinned to 0 and the rest follow by position, ending with END at 10 and TUTORIAL at
	/// 11. There is no count member.
	/// </summary>
	INIT	= 0,		// 初期化
	SCORE,				// スコア
	SCOREBONUS,			// スコアボーナス
	ZOMBIEPOINT,		// ゾンビポイント
	POINT,				// ポイント
	STAMP,				// スタンプ
	NEWSTAGECHECK,		// 新規ステージチェック
	COMPSTAGECHECK,		// コンプステージチェック
	COMPZOMBIECHECK,		// コンプゾンビチェック
	RANKINGCHEC,		// ランキング更新
	END,				// 終了
	TUTORIAL,

};
