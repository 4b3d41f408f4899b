using UnityEngine;

public static class Native
{
	// 0: sound may play. Only Android has a native layer to ask.
	public static int getSoundResume()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			AndroidJavaClass helper = new AndroidJavaClass("jp.brarovik.coin.SoundHelper");
			return helper.CallStatic<int>("getSoundResume");
		}
		return 0;
	}
}
