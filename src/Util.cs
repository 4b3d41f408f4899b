/*
 * Gathers static helpers, several of which check global flags on Property before doing any work.
 * The others compute small values from Unity state or load a hidden GUITexture.
 */
using UnityEngine;
using System.IO;
using System.Text;

public static class Util {

    public static void sendFB(int i)
    {

        if (!Property.analytics)
        {
            return;
        }

        // Outside Android the call does nothing, even when analytics is on.
        if (Application.platform == RuntimePlatform.Android)
        {
            AndroidJavaClass helper = new AndroidJavaClass("jp.brarovik.coin.FacebookHelper");
            helper.CallStatic("send", i);

        }
    }

    public static GameObject getImage(float z, string name)
    {
        GameObject image = new GameObject();
        image.transform.position = new Vector3(0, 0, z);
        // The zero scale and a pixel inset at 10000 keep the image out of view until a caller
        // moves it.
        image.transform.localScale = Vector3.zero;
        image.gameObject.AddComponent(typeof(GUITexture));
        image.guiTexture.texture = (Texture2D)Resources.Load(name);
        image.gameObject.guiTexture.pixelInset = new Rect(10000, 10000, 128, 128);
        return image;
    }

    public static float fixRate()
    {
        if (Screen.width > 480)
        {
            return 1;
        }
        else
        {
            // Widths at or below 480 scale down proportionally, so 320 gives about 0.667.
            return ((float)Screen.width) / 480.0f;
        }
    }

    public static string language(){

        if (Application.systemLanguage == Property.targetLanguage)
        {
            // Empty prefix for the target language, "en_" for any other system language.
            return string.Empty;
        }

        return "en_";
    }

    public static int dice(int[] data)
    {
        // 合計数値を求める
        int sum = 0;
        // Weighted pick returning an index into data. Weights {1,3} give cumulative 1 and 4, so a
        // roll of 0 returns 0 and 1 to 3 returns 1. An empty array returns -1.
        for (int i = 0; i < data.Length; i++)
        {
            sum += data[i];
        }

        // 乱数を発生させる
        int dice = (int)(Random.Range(0.0f, 1.0f) * sum);

        // 数字に当てはまるものを探す
        sum = 0;
        // All-zero weights give a sum of 0 and a roll of 0, so no index passes sum > dice and -1
        // is returned.
        int hit = -1;
        for (int i = 0; i < data.Length; i++)
        {
            sum += data[i];
            if (sum > dice)
            {
                hit = i; break;
            }
        }

        return hit;
    }

    public static float GetFrameRate(float delta)
    {
        float fMiniFrameRate = 1.0f / 60;
        // Delta divided by 1/60, so 0.033 s gives about 2 frames at 60 fps.
        return delta / fMiniFrameRate;
    }

    public static void logger(string line)
    {

        if (!Property.logging)
        {
            return;
        }

        Encoding enc = Encoding.GetEncoding("UTF-16");

        // Appends each line in UTF-16, opening and closing the file on every call.
        StreamWriter sw = new StreamWriter(Property.logfile, true, enc);
        sw.WriteLine(line);
        sw.Close();
    }

    public static void Log(object message)
    {
        if (!Property.release)
            Debug.Log(message);
    }
}
