/*
 * Plays one background music track at a time by loading a prefab from Resources and instantiating
 * it, with the static instance assigned in Awake. Each frame Update polls the native resume flag
 * and either restarts the last requested track or destroys the playing one. PlayBGM records the
 * kind, so ResumeBGM can replay it after a stop.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    // サウンド種別
    public enum SOUND_KIND
    {
        SE,
        BGM,
        NUM,
    };

    // インスタンス
    private static SoundManager sInstance;
    public static SoundManager Instance
    {
        get { return sInstance; }
        // The setter discards its value; only Awake assigns the instance.
        set { }
    }

    public GameObject g_BGMFever;
    public GameObject g_BGMFeverOld;
    public GameObject g_BGMTuiDawn;

    public GameObject[] BGMs;
    private GameObject NowBGM;

    public float VolumeBGM = 0.6f;
    public float VolumeBonus = 0.2f;
    public float VolumeStage = 0.4f;
    public float VolumeSE = 0.5f;

    private int BGMKind = -1;

    // Use this for initialization
    void Awake()
    {
        sInstance = this;
    }

    // Update is called once per frame
    void Update()
    {
        Property.soundResume = Native.getSoundResume();
        if (Property.soundResume == 0)
        {
            ResumeBGM();
        }
        else
        {
            StopBGM();
        }
    }

    // BGMを読み込む
    public GameObject GetBgm(int num)
    {
        // Number 7 loads "Sound/BGM/BGM07", since D2 pads to at least two digits.
        return (GameObject)Resources.Load("Sound/BGM/BGM" + string.Format("{0:D2}", num));
    }

    // 引数で指定されたBGMを流す
    public void PlayBGM(int kind)
    {
        if (NowBGM != null)
        {
            Destroy(NowBGM);
            NowBGM = null;
            BGMKind = -1;
        }

        // The kind is stored before the mute check, so a later ResumeBGM retries it even if
        // nothing plays now.
        BGMKind = kind;
        int val = PlayerPrefs.GetInt(Property.SaveVersion() + "SOUND_BGM_MUTE", 0);
        if (val == 0)
        {
            GameObject BGM = GetBgm(kind);
            if (BGM != null)
            {
                NowBGM = (GameObject)Instantiate(BGM);
            }
        }
    }

    // BGMをストップ
    public void StopBGM()
    {
        if (NowBGM != null)
        {
            Destroy(NowBGM);
            NowBGM = null;
        }
    }

    // BGM再開
    public void ResumeBGM()
    {
        // Returning while a track exists means the per-frame call from Update instantiates only
        // when nothing is playing.
        if (NowBGM != null) { return; }
        StopBGM();
        PlayBGM(BGMKind);
    }
}
