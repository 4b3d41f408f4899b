using UnityEngine;

/// <summary>
/// アイテムの種類
/// </summary>
public enum ITEM_KIND
{
	NONE = -1,
	HIDE_GUTTER = 0,
	REBUILD_ZOMBIE = 1,

	/// <summary>
	/// 2, the count of item kinds. A new kind must go before NUM to be counted.
	/// </summary>
	NUM,	// 最大数
};
