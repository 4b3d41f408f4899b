/*
 * Drives the options screen's three toggles (SE, BGM and sleep). Each toggle has On and Off
 * sprites whose renderers follow the flags stored in Data. While the screen is shown, a stage
 * background texture is loaded into m_stageMat: Move loads it before sliding in, and OnFinishBack
 * unloads it after sliding out. Button presses are read only in STATE.OPTION.
 */
using UnityEngine;

public class GUIOption : TweenMover 
{
	
	public GameObject SEObjOn;
	public GameObject SEObjOff;
	
	public GameObject BGMObjOn;
	public GameObject BGMObjOff;

	public GameObject SleepObjOn;
	public GameObject SleepObjOff;

	private Texture2D m_stageTex;
	public Material m_stageMat;

	public GameObject Sleep;

	public Material m_TitleMat;

	public exSpriteFont BGMText;
	public exSpriteFont SEText;
	public exSpriteFont SleepText;
	
	// Use this for initialization
	void Start () 
	{
		
		base.Start();
		// For each flag, the renderer of the sprite that does not match it is hidden; nothing here
		// re-enables a renderer, which only the button handlers below do.
		if(Data.GetSEEnable())
		{
			SEObjOff.renderer.enabled = false;
		}
		else
		{
			SEObjOn.renderer.enabled = false;
		}
		if(Data.GetBgmEnable())
		{
			BGMObjOff.renderer.enabled = false;
		}
		else
		{
			BGMObjOn.renderer.enabled = false;
		}
		if(Data.GetScreenLockEnable())
		{
			SleepObjOff.renderer.enabled = false;
		}
		else
		{
			SleepObjOn.renderer.enabled = false;
		}
		TextInfo();
	}
	
	// Update is called once per frame
	void Update () 
	{
		// The same hiding is repeated every frame, even outside STATE.OPTION.
		if(Data.GetSEEnable())
		{
			SEObjOff.renderer.enabled = false;
		}
		else
		{
			SEObjOn.renderer.enabled = false;
		}
		if(Data.GetBgmEnable())
		{
			BGMObjOff.renderer.enabled = false;
		}
		else
		{
			BGMObjOn.renderer.enabled = false;
		}
		if(Data.GetScreenLockEnable())
		{
			SleepObjOff.renderer.enabled = false;
		}
		else
		{
			SleepObjOn.renderer.enabled = false;
		}
		if(GameManager.GetState() == STATE.OPTION)
		{
			// The else-if chain handles at most one toggle per frame. When a flag reads true, the
			// handler passes 1 to its setter and shows the Off sprite; when it reads false, the
			// handler passes 0 and shows On.
			if(GUIManager.IsButtonPressed("SEButton"))
			{
				if(Data.GetSEEnable())
				{
					Data.SetSEEnable(1);
					SEObjOn.renderer.enabled = false;
					SEObjOff.renderer.enabled = true;
				}
				else
				{
					Data.SetSEEnable(0);
					SEObjOn.renderer.enabled = true;
					SEObjOff.renderer.enabled = false;
				}		
				GameManager.Instance.onClickSound();
			}

			else if(GUIManager.IsButtonPressed("BGMButton"))
			{
				// BGM playback is also stopped with StopBGM(0.0f) or resumed along with the sprite
				// swap.
				if(Data.GetBgmEnable())
				{
					Data.SetBgmEnable(1);
					SoundMan.StopBGM(0.0f);
					BGMObjOn.renderer.enabled = false;
					BGMObjOff.renderer.enabled = true;
				}
				else
				{
					Data.SetBgmEnable(0);
					SoundMan.ResumeBGM();
					BGMObjOn.renderer.enabled = true;
					BGMObjOff.renderer.enabled = false;
				}
				GameManager.Instance.onClickSound();				
			}

			else if(GUIManager.IsButtonPressed("SleepButton"))
			{
				if(Data.GetScreenLockEnable())
				{
					Data.SetScreenLockEnable(1);
					SleepObjOn.renderer.enabled = false;
					SleepObjOff.renderer.enabled = true;
				}
				else
				{
					Data.SetScreenLockEnable(0);
					SleepObjOn.renderer.enabled = true;
					SleepObjOff.renderer.enabled = false;
				}
				GameManager.Instance.onClickSound();				
			}
		}
	}
	
	public override void Move()
	{
		
		gameObject.SetActive(true);
		TitleLoad();
		base.Move();
	}
	
	
	
	public override void OnFinishBack()
	{
		base.OnFinishBack();
		TitleRelease();
		gameObject.SetActive(false);
	}

	private void TitleLoad()
	{
		//項目選択時の背景ステージを読み込む
		if(m_stageTex == null)
		{
			// The texture is loaded only while none is held; if the load fails, the material is
			// left as it was.
			m_stageTex = (Texture2D)Resources.Load("UI/Stage",typeof(Texture2D));
			if(m_stageTex != null)
			{
				m_stageMat.mainTexture = m_stageTex;
			}
		}
	}

	private void TitleRelease()
	{
		// Unloads the texture and clears the material's texture even if nothing was loaded, so
		// TitleLoad loads it again on the next Move.
		if(m_stageTex != null)
		{
			Resources.UnloadAsset(m_stageTex);
			m_stageTex = null;
		}		
		m_stageMat.mainTexture = null;
	}
	public void TextInfo()
	{
		BGMText.text = GameStrings.GetString("OptionBGM");
		SEText.text = GameStrings.GetString("OptionSE");
		SleepText.text = GameStrings.GetString("OptionSleep");
	}
}
