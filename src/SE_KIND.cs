using UnityEngine;

/// <summary>
/// SE種類
/// </summary>
public enum SE_KIND
{
	NONE = -1,

	/// <summary>
	/// Numbered from 0 without gaps, and NUM is 38, the number of kinds. New kinds go before NUM,
	/// and inserting one shifts every later value.
	/// </summary>
	BALL_FALL = 0,		// ボールが落下
	BALL_HITPIN,		// ボールとピンが当たる
	BALL_ROLL,			// ボールが転がる音
	BLOOD_SPLASH1,		// 血しぶき出る(短い)
	BLOOD_SPLASH2,		// 血しぶき出る(長い)
	CANSEL,				// キャンセルボタン
	BALL_GUTTER,		// ボールがガターに落ちる
	OK,					// OKボタン
	PIN_BURST,			// ピンが弾ける
	PIN_HITPIN,			// ピンが当たる
	BUTTON_000,			// ボタンSE
	COUNT,				// カウント
	PERFECT,			// パーフェクトゲーム
	RESULT_FAILED,		// 失敗結果(結果画面)
	RESULT_NEWER,		// 新規結果(結果画面)
	RESULT_SUCCESS,		// 成功結果(結果画面)
	RESULT_ZOMBIE,		// ゾンビ結果(結果画面)
	RESULT_STAMP,		// スタンプ結果(結果画面)
	TITLE,				// タイトル
	TURKEY,				// ターキー
	WHITENOISE,			// ホワイトノイズ
	PIN_SETTING,		// ピンセット音
	
	/// <summary>
	/// GROWL1 to GROWL3, 22 to 24, are consecutive, as are COIN1 to COIN3, 33 to 35.
	/// </summary>
	GROWL1,			// 唸る声1
	GROWL2,			// 唸る声2
	GROWL3,			// 唸る声3
	LAUGH_M,		// 笑い声　男
	LAUGH_F,		// 笑い声　女
	VOX_STRIKE,		// ストライクボイス
	VOX_SPARE,		// スペアボイス
	VOX_DOUBLE,		// ダブルボイス
	VOX_TURKEY,		// ターキーボイス
	BOOING,			// ブーイング

	CHEERING,		// 歓声

	COIN1,			// コイン1
	COIN2,			// コイン2
	COIN3,			// コイン3

	BALL_SLASH,		// ゾンビが斬られる
	BALL_SHOTGUN,	// ショットガン

	NUM,	// 最大数
};
