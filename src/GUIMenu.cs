/*
 * Runs the in-game pause menu: it fills a ten-frame score card under PoseScore/Frame0..9 from
 * GameManager's throw and frame arrays, and handles a retire dialog whose Yes answer ends the
 * current game and returns to stage selection. Start and ScoreReset clear the card, PoseScore
 * writes the marks of the current frame, and PoseScoreSum then fills frame totals by reading back
 * the text PoseScore left. Buttons are polled in Update only while the inherited getMoveCounter()
 * returns true. Whether Yes leads to STAGE_SELECT or GAME_SELECT depends on the static
 * GUIMulutiSelect.m_multi_select_flag.
 */
using UnityEngine;

public class GUIMenu : TweenMover 
{
	public GameObject m_ZombieCollection;
	public GameObject m_BallCollection;
	/// <summary>
	/// Shown again when the menu finishes hiding during STATE.GAME_MAIN, and hidden when the player
	/// retires.
	/// </summary>
	public GameObject pin_display;
	/// <summary>
	/// Scaled in by RetireButton and closed by either dialog answer.
	/// </summary>
	public TweenMover retire_dialog;
	public GameObject FaceUI;
	// Use this for initialization
	void Start () 
	{
		// Each of the ten frames may have First, Second, Third and Sum children; any child that is
		// missing is skipped, so a frame need not have all four.
		base.Start();
        for (int i = 0; i < 10; ++i)
        {
            Transform FirstObj = null;
            Transform SecondObj = null;
            Transform ThirdObj = null;
            Transform SumObj = null;
            FirstObj = transform.FindChild("PoseScore/Frame" + i + "/First");
            SecondObj = transform.FindChild("PoseScore/Frame" + i + "/Second");
            ThirdObj = transform.FindChild("PoseScore/Frame" + i + "/Third");
            SumObj = transform.FindChild("PoseScore/Frame" + i + "/Sum");
            if (FirstObj != null)
            {
                exSpriteFont First = FirstObj.GetComponent<exSpriteFont>();
                First.text = string.Empty;
            }
            if (SecondObj != null)
            {
                exSpriteFont Second = SecondObj.GetComponent<exSpriteFont>();
                Second.text = string.Empty;
            }
            if (ThirdObj != null)
            {
                exSpriteFont Third = ThirdObj.GetComponent<exSpriteFont>();
                Third.text = string.Empty;
            }
            if (SumObj != null)
            {
                exSpriteFont Sum = SumObj.GetComponent<exSpriteFont>();
                Sum.text = string.Empty;
            }
        }
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(getMoveCounter())
		{
			ButtonInfo();
		}
	}

	/// <summary>
	/// The object is activated before the base tween so the menu is visible while it moves in.
	/// </summary>
	public override void Move()
	{
		gameObject.SetActive(true);
		base.Move();
	}
	
	public override void OnFinishMove()
	{
		base.OnFinishMove();
	}
    public override void Back()
    {
        base.Back();
    }

    public override void OnFinishBack()
    {
        base.OnFinishBack();
        // Both hide paths end the same way: the pin display comes back only if play is in
        // GAME_MAIN, and then the whole menu is deactivated once its tween has finished.
        if (GameManager.GetState() == STATE.GAME_MAIN)
        {
            pin_display.SetActive(true);
        }
        gameObject.SetActive(false);
    }
	public override void Scale()
	{
        gameObject.SetActive(true);
		// The localized retire texts are rewritten each time the menu scales in, before the tween
		// starts.
		TextInfo();
		base.Scale();
	}
	
	public override void OnFinishScale()
	{
		base.OnFinishScale();
	}
	
	public override void Close()
	{
		base.Close();
	}
	
	public override void OnFinishClose()
	{
        base.OnFinishClose();

        if (GameManager.GetState() == STATE.GAME_MAIN)
        {
            pin_display.SetActive(true);
        }
        gameObject.SetActive(false);
	}
    public void PoseScore()
    {
        Transform FirstObj = null;
        Transform SecondObj = null;
        Transform ThirdObj = null;
        // Frame f reads its throws at indices f*2, f*2+1 and f*2+2, so frame 3 uses entries 6, 7
        // and 8, and the last frame's third throw is entry 20.
        FirstObj = transform.FindChild("PoseScore/Frame" + GameManager.GetFrameCount() + "/First");
        SecondObj = transform.FindChild("PoseScore/Frame" + GameManager.GetFrameCount() + "/Second");
        ThirdObj = transform.FindChild("PoseScore/Frame" + GameManager.GetFrameCount() + "/Third");
        if (FirstObj != null)
        {
            exSpriteFont First = FirstObj.GetComponent<exSpriteFont>();
            // A positive count is first written as a number and then may be replaced: 10 becomes
            // "W" and 0 becomes "G". A negative entry matches none of these cases and leaves the
            // text as it was, which is empty after a reset.
            if (GameManager.GetScoreFrame()[GameManager.GetFrameCount() * 2] > 0)
            {
                First.text = GameManager.GetScoreFrame()[GameManager.GetFrameCount() * 2] + string.Empty;
            }
            if (GameManager.GetScoreFrame()[GameManager.GetFrameCount() * 2] == 10)
            {
                First.text = "W";
            }
            else if (GameManager.GetScoreFrame()[GameManager.GetFrameCount() * 2] == 0)
            {
                First.text = "G";
            }
        }
        if (SecondObj != null)
        {
            exSpriteFont Second = SecondObj.GetComponent<exSpriteFont>();
            if (GameManager.GetScoreFrame()[GameManager.GetFrameCount() * 2 + 1] > 0)
            {
                Second.text = GameManager.GetScoreFrame()[GameManager.GetFrameCount() * 2 + 1] + string.Empty;
            }
            // If the two throws of a frame that is no strike add up to 10, "M" replaces the second
            // count, for example 7 + 3. Otherwise a second throw of 0 shows "P".
            if (GameManager.GetScoreFrame()[GameManager.GetFrameCount() * 2] != 10 &&
                (GameManager.GetScoreFrame()[GameManager.GetFrameCount() * 2] +
                GameManager.GetScoreFrame()[GameManager.GetFrameCount() * 2 + 1]) == 10)
            {
                Second.text = "M";
            }
            else if (GameManager.GetScoreFrame()[GameManager.GetFrameCount() * 2 + 1] == 0)
            {
                Second.text = "P";
            }
        }
        if (ThirdObj != null)
        {
            exSpriteFont Third = ThirdObj.GetComponent<exSpriteFont>();
            // The third cell only shows positive counts; unlike the first two, it gets no letter
            // marks.
            if (GameManager.GetScoreFrame()[GameManager.GetFrameCount() * 2 + 2] > 0)
            {
                Third.text = GameManager.GetScoreFrame()[GameManager.GetFrameCount() * 2 + 2] + string.Empty;
            }
        }
    }
    public void PoseScoreSum()
    {
        Transform SumObj = null;
        Transform FirstObj = null;
        Transform SecondObj = null;
        exSpriteFont First = null;
        exSpriteFont Second = null;
        // First and Second are declared outside the loop, so a frame without those children keeps
        // the fonts found for an earlier frame.
        for (int i = 0; i < 10; ++i)
        {
            SumObj = transform.FindChild("PoseScore/Frame" + i + "/Sum");
            FirstObj = transform.FindChild("PoseScore/Frame" + i + "/First");
            SecondObj = transform.FindChild("PoseScore/Frame" + i + "/Second");
            if (FirstObj != null)
            {
                First = FirstObj.GetComponent<exSpriteFont>();
            }
            if (SecondObj != null)
            {
                Second = SecondObj.GetComponent<exSpriteFont>();
            }
            // No total is shown until some frame has had both its First and Second fonts found.
            if (First == null || Second == null)
            { 
                continue;
            }
            if (SumObj != null)
            {
                exSpriteFont Sum = SumObj.GetComponent<exSpriteFont>();
                // A frame total appears only when the score is above 0 and either both throw cells
                // have text or the first cell shows "W". Because && binds tighter than ||, a frame
                // with only a first throw of 7 keeps its Sum empty until the second throw is
                // posted.
                if (GameManager.GetScore()[i] > 0)
                {
                    if (First.text != string.Empty && Second.text != string.Empty ||
                        First.text == "W")
                    {
                        Sum.text = GameManager.GetScore()[i] + string.Empty;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Repeats Start's clearing of all four cells in each of the ten frames.
    /// </summary>
    public void ScoreReset()
    {
        for (int i = 0; i < 10; ++i)
        {
            Transform FirstObj = null;
            Transform SecondObj = null;
            Transform ThirdObj = null;
            Transform SumObj = null;
            FirstObj = transform.FindChild("PoseScore/Frame" + i + "/First");
            SecondObj = transform.FindChild("PoseScore/Frame" + i + "/Second");
            ThirdObj = transform.FindChild("PoseScore/Frame" + i + "/Third");
            SumObj = transform.FindChild("PoseScore/Frame" + i + "/Sum");
            if (FirstObj != null)
            {
                exSpriteFont First = FirstObj.GetComponent<exSpriteFont>();
                First.text = string.Empty;
            }
            if (SecondObj != null)
            {
                exSpriteFont Second = SecondObj.GetComponent<exSpriteFont>();
                Second.text = string.Empty;
            }
            if (ThirdObj != null)
            {
                exSpriteFont Third = ThirdObj.GetComponent<exSpriteFont>();
                Third.text = string.Empty;
            }
            if (SumObj != null)
            {
                exSpriteFont Sum = SumObj.GetComponent<exSpriteFont>();
                Sum.text = string.Empty;
            }
        }
    }
    public void ButtonInfo()
    {
        // Pressing Retire opens the dialog and requests RETIREDIALG; the answer buttons below are
        // read only once GetState reports that state.
        if (GUIManager.IsButtonPressed("RetireButton"))
        {
            retire_dialog.Scale();
            GameManager.Instance.onClickSound();
            GameManager.SetNextState(STATE.RETIREDIALG);
        }
        if (GameManager.GetState() == STATE.RETIREDIALG)
        {
            if (GUIManager.IsButtonPressed("Yes"))
            {
                // A multi-player retire goes to STAGE_SELECT and sets StageStartFlag. The return
                // stops the single-player branch below from also running.
                if (GUIMulutiSelect.m_multi_select_flag)
                {
                    GUIManager.Instance.Panels[(int)GUIManager.PANEL_KIND.STAGESELECT].TargetObj.gameObject.SetActive(true);
                    GUIManager.Instance.PanelScale(GUIManager.PANEL_KIND.STAGESELECT);
                    GameManager.Instance.onClickSound();

                    GameManager.SetNextState(STATE.STAGE_SELECT);
                    GUIStageSelect.StageStartFlag = true;
                    retire_dialog.Close();
                    FaceUI.SetActive(false);
                    pin_display.SetActive(false);
                    GUIStageSelect.NextStateFlag = true;
                    GameManager.Instance.BallCtrl.BallInit();
                    GameManager.Instance.SetActiveBallCtrl(false);
                    GameManager.SetNextGameState(GAME_STATE.INIT);
                    GameManager.Instance.MainCamera.enabled = false;
                    SoundMan.StopBGM(0.0f);
                    SoundMan.PlayBGM("Menu", 2.0f, EL_Singleton<SoundMan>.Instance.g_VolumeBGM);
                    Close();
                    return;
                }
                // A single-player retire goes to GAME_SELECT and sets RetireFlag. Apart from that,
                // both branches share the same teardown: reset the ball, disable its controller,
                // set the game state to INIT, disable the main camera and switch to the Menu BGM
                // before closing.
                GameManager.Instance.onClickSound();
                GUIManager.Instance.Panels[(int)GUIManager.PANEL_KIND.STAGESELECT].TargetObj.gameObject.SetActive(true);
                GUIManager.Instance.PanelScale(GUIManager.PANEL_KIND.STAGESELECT);
                GameManager.SetNextState(STATE.GAME_SELECT);
                FaceUI.SetActive(false);
                retire_dialog.Close();
                GUIStageSelect.NextStateFlag = true;
                GUIStageSelect.RetireFlag = true;
                GameManager.Instance.BallCtrl.BallInit();
                GameManager.Instance.SetActiveBallCtrl(false);
                GameManager.SetNextGameState(GAME_STATE.INIT);
                pin_display.SetActive(false);
                GameManager.Instance.MainCamera.enabled = false;
                SoundMan.StopBGM(0.0f);
                SoundMan.PlayBGM("Menu", 2.0f, EL_Singleton<SoundMan>.Instance.g_VolumeBGM);
                Close();
            }
            // No or Escape only closes the dialog and returns to PAUSE_MENU, and the menu itself
            // stays open.
            if (GUIManager.IsButtonPressed("No") || GUIManager.IsKeyEscape())
            {
                retire_dialog.Close();
                GameManager.Instance.onCancelSound();
                GameManager.SetNextState(STATE.PAUSE_MENU);
            }
        }
    }
	public void TextInfo()
	{
		Transform RetireText = null;
		RetireText = transform.FindChild("RetireDialog/Text");
		
		// RetireDialog/Text is used without a null check, so it must exist; the Yes and No labels
		// are optional.
		exSpriteFont Retire_Text = RetireText.GetComponent<exSpriteFont>();
		Retire_Text.text = GameStrings.GetString("Retire");
		
		Transform Yes_Text = null;
		Yes_Text = transform.FindChild("RetireDialog/Yes/YesText");
		if(Yes_Text)
		{
			exSpriteFont YesText = Yes_Text.GetComponent<exSpriteFont>();
			YesText.text = GameStrings.GetString("YES");
		}

		Transform No_Text = null;
		No_Text = transform.FindChild("RetireDialog/No/NoText");
		if(No_Text)
		{
			exSpriteFont NoText = No_Text.GetComponent<exSpriteFont>();
			NoText.text = GameStrings.GetString("NO");
		}
	}
}
