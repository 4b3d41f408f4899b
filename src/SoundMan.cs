using UnityEngine;

/// <summary>
/// BGM by name on SoundObjects, with fades and cross-fades.
/// </summary>
public class SoundMan : EL_Singleton<SoundMan>
{
	// サウンド種別
	public enum SOUND_KIND
	{
		SE,
		BGM,
		ENV,
		NUM,
	};

	public float g_VolumeBGM = 0.6f;

	private SoundObject[] m_Sounds = { new SoundObject(), new SoundObject(), new SoundObject(), new SoundObject() };
	// SoundObject.Init copies this object with its AudioSource.
	private GameObject m_Source;
	private string m_BgmName;
	private float m_BgmVolume;

	void Update()
	{
		foreach (SoundObject sound in m_Sounds)
		{
			sound.Update();
		}
	}

	/// <summary>
	/// Keeps the name and the volume for ResumeBGM. While BGM is on, the playing BGM cross-fades to
	/// the clip, or a free slot plays it looped with the fade-in.
	/// </summary>
	public static void PlayBGM(string name, float fadeTime, float volume)
	{
		SoundMan man = Instance;
		man.m_BgmName = name;
		man.m_BgmVolume = volume;
		if (!Data.GetBgmEnable())
		{
			return;
		}
		AudioClip clip = (AudioClip)Resources.Load("Sound/BGM/" + name, typeof(AudioClip));
		SoundObject bgm = man.GetBGM();
		if (bgm != null)
		{
			bgm.Fade2BGM(clip, fadeTime, volume);
			return;
		}
		if (man.m_Source == null)
		{
			man.m_Source = new GameObject("SoundObject");
			man.m_Source.AddComponent<AudioSource>();
			man.m_Source.transform.parent = man.transform;
		}
		foreach (SoundObject sound in man.m_Sounds)
		{
			if (sound.IsReady() && sound.Init(man.m_Source))
			{
				sound.Play(SOUND_KIND.BGM, clip, fadeTime, volume, true);
				return;
			}
		}
	}

	// 0: at once.
	public static void StopBGM(float fadeTime)
	{
		foreach (SoundObject sound in Instance.m_Sounds)
		{
			sound.Stop(SOUND_KIND.BGM, fadeTime);
		}
	}

	// Plays the kept BGM again when none is playing.
	public static void ResumeBGM()
	{
		SoundMan man = Instance;
		if (man.m_BgmName != null && man.GetBGM() == null)
		{
			PlayBGM(man.m_BgmName, 0.0f, man.m_BgmVolume);
		}
	}

	private SoundObject GetBGM()
	{
		foreach (SoundObject sound in m_Sounds)
		{
			if (!sound.IsReady() && sound.IsSoundKind(SOUND_KIND.BGM))
			{
				return sound;
			}
		}
		return null;
	}
}
