using UnityEngine;

/// <summary>
/// チュートリアル状態
/// </summary>
public enum TUT_STATE
{
	NONE = -1,		// 無し
	BALLSLIDE = 0,	// ボールのすくい方
	BALLTHROW,		// ボールの投げ方
	BALLCURVE,		// 投げ方 ひねり
	RESULTBORDER,	// 結果画面 ステージのボーダー
	RESULTTOTALPOINT, // 結果画面 トータルポイント
	RESULTTOTALNEXT, // 結果画面 ステージのボーダーと、ト＝タルポイントの説明
	BALLCOLLECTION, // 結果画面 ボール図鑑の機能
	
	/// <summary>
	/// 7, the number of tutorial steps from BALLSLIDE; keep it last.
	/// </summary>
	NUM,			// 最大数
};
