using UnityEngine;

/// <summary>
/// ゲーム状態
/// </summary>
public enum GAME_STATE
{
	NONE = -1,		// 無し

	/// <summary>
	/// There is no count member. INIT is 0 and later states follow by position, ending with
	/// NO_GUTTER at 16, so inserting a state renumbers those after it.
	/// </summary>
	INIT,			// 初期化
	LOAD,			// 読み込み
	SETUP_STAGE,	// ステージ設定
	START,			// ゲーム開始時
	SETUP_LANE,		// ボール設置
	WAIT_LANE,		// 設置完了
	THROW,			// 投球シーン
	ATTACK,			// ゾンビPIN攻撃
	SCORE,			// 点数表示
	SETTING_ZOMBIE,		// 新しいゾンビデータの設定
	NEXT_ZOMBIE,	// 次のゾンビに移る
	SETTING_CAM,	// カメラとかの状態設定
	GOTO_RESULT,	// リザルトの設定
	GOTO_RESULT_WAIT,	// リザルトの設定、待ち処理

	REBUILD_ST,		// 復活ステート

	REBUILD_WAITLIFT,// 復活アイテムの吸着待ち

	NO_GUTTER,		// ガター無し
};
