using UnityEngine;

/// <summary>
/// ゲーム状態
/// </summary>
public enum STATE
{
	/// <summary>
	/// Declared globally as STATE. Inside SoundObject the nested STATE hides this name, so code
	/// there needs global::STATE.
	/// </summary>
	NONE = -1,		// 無し
	
	/// <summary>
	/// INIT is 0 and there is no count member. Values follow declaration order, so inserting a
	/// state renumbers every later one.
	/// </summary>
	INIT,				// 初期化
	TITLE,				// タイトル
	
	INVITE_CHECK,		// 招待確認ボーナス
	
	START,				// スタート
	
	/// <summary>
	/// Each bonus state is followed directly by its _FINISH state.
	/// </summary>
	INVITE_OWN_BONUS,	// 招待君ボーナス
	INVITE_OWN_BONUS_FINISH, // 招待君ボーナス終了
	INVITE_BONUS,		// 招待ボーナス
	INVITE_BONUS_FINISH,	// 招待ボーナス終了
	FAMITU_BONUS,		// 復活ボーナス
	FAMITU_BONUS_FINISH,	// 復活ボーナス終了
	
	MENU,				// メニュー
	ZOMBIECOLLECTION,		// ゾンビ図鑑
	BOWLCOLLECTION,		// ボール図鑑
	
	PAUSE_MENU,			// ポーズメニュー
	BALLSELECT,			// ボール選択

	STAGE_SELECT,		// ステージ選択
	GAME_SELECT,		// ゲームモード選択
	PLAYER_SELECT,		// プレイヤー選択
	GAME_MAIN,			// ゲームメイン
	RESULT,				// リザルト画面
	
	BALLCOLLECTIONDIALOG,	// ボール図鑑ダイアログ
	ZOMBIECOLLECTIONDIALOG, // ゾンビ図鑑ダイアログ

	OPTION,				// オプションシーン
	SHOP,				// ショップ
	HELP,				// ヘルプ
	COLLECTION,			// 図鑑画面
	RETIREDIALG,		// リタイヤ確認ダイアログ
	FRIEND,				// フレンド画面
	TUTORIAL,			// Tutorial

	PURCHASEDIALOG,		// purchase確認ダイアログ
	ITEMDIALOG,			// item選択ダイアログ
	ITEMDIALOGOK,		// item選択OKダイアログ
	INCENTIVEDIALOG,	// インセンティブダイアログ

	NEWSTAGEDIALOG,			// 新規取得ダイアログ
	HOWTO,					// 遊び方
	ZOMBIECOMPLETE,			// ゾンビコンプ
	STAGECOMPLETE,			// ステージコンプ

	RANKING,				// ランキング
	RANKINGDIALOG,			// ランキングダイアログ

	MULTISELECT,			// マルチ選択

	MULTIRESULT,			// マルチリザルト
};
