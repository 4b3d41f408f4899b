/*
 * Forces a full collection of the .NET garbage collector when called.
 */
using UnityEngine;

public static class Common
{
	// ガベージコレクション
	public static void SystemGCCollect()
	{
		System.GC.Collect();
	}
}
