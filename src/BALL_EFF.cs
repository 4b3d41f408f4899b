using UnityEngine;

public enum BALL_EFF
{
	NONE = 0,			// 何もしない
	FLAME,				// 炎属性ダメージ
	THUNDER,			// 雷属性ダメージ
	ACID,				// 酸属性ダメージ
	CHAINSOW,			// チェーンソー属性ダメージ
	SHOTGUN,			// ショットガン属性ダメージ
	BOMB,				// ボム属性ダメージ
	SHOTGUN_EFF,		// ショットガンエフェクト
	ACID_CLEAROBJ,		// 酸で消えるスポーン
	
	/// <summary>
	/// Count of effects, 9; keep it last. Values are implicit, so inserting a member shifts every
	/// later one.
	/// </summary>
	NUM
};
