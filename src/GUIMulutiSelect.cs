/*
 * Lets the player choose how many of four player slots take part, and keeps that count in the
 * static m_select_player_num, which GUIMultiResult reads. The static m_multi_select_flag is set
 * while this screen is open, and GUIMenu checks it when the player retires. Each slot has a
 * PlayerOn object and a PlayerOff{i} object, and their active states show whether the slot is
 * chosen. Setting m_multi_start_flag from outside makes the next Update redraw the slots from the
 * stored count.
 */
using UnityEngine;

public class GUIMulutiSelect : TweenMover 
{
    private int m_player_max;
	public static int m_select_player_num;
	public static bool m_multi_start_flag;
	public static bool m_multi_select_flag;

	// Use this for initialization
	void Start()
	{
        m_player_max = 4;
        ScreenReset();
		TextInfo();
	}
	// Update is called once per frame
	void Update () 
	{
		if(m_multi_start_flag)
		{	
			ScreenReset();
			m_multi_start_flag = false;
		}
		
		if(getMoveCounter())
		{
			ButtonInfo();
		}
	}
	
	public void PlayerButtonInfo(int playernum)
	{
        // Turns slots 0 through playernum on, so pressing PlayerOff2 enables slots 0, 1 and 2.
        for (int i = 0; i < playernum + 1; ++i)
        {
            Transform PlayerOnInfo = null;
            Transform PlayerOffInfo = null;

            PlayerOnInfo = transform.FindChild("Player" + i + "/PlayerOn");
            PlayerOffInfo = transform.FindChild("Player" + i + "/PlayerOff" + i);
            if (PlayerOnInfo != null)
            {
                PlayerOnInfo.gameObject.SetActive(true);
            }
            if (PlayerOffInfo != null)
            {
                PlayerOffInfo.gameObject.SetActive(false);
            }
        }
	}
	
	public void CloseButtonInfo(int playernum)
    {
        // Turns slots playernum through 3 off, so pressing PlayerClose1 leaves only slot 0 on.
        for (int i = playernum; i < m_player_max; ++i)
        {
            Transform PlayerOnInfo = null;
            Transform PlayerOffInfo = null;

            PlayerOnInfo = transform.FindChild("Player" + i + "/PlayerOn");
            PlayerOffInfo = transform.FindChild("Player" + i + "/PlayerOff" + i);
            if (PlayerOnInfo != null)
            {
                PlayerOnInfo.gameObject.SetActive(false);
            }
            if (PlayerOffInfo != null)
            {
                PlayerOffInfo.gameObject.SetActive(true);
            }
        }
	}
	public void ScreenReset()
	{
        // First every slot shows its Off object, and slots 0 and 1 also show PlayerOn.
        for (int i = 0; i < m_player_max; ++i)
        {
            Transform PlayerOnInfo = null;
            Transform PlayerOffInfo = null;

            PlayerOnInfo = transform.FindChild("Player" + i + "/PlayerOn");
            PlayerOffInfo = transform.FindChild("Player" + i + "/PlayerOff" + i);
            if (PlayerOnInfo != null)
            {
                PlayerOnInfo.gameObject.SetActive(false);
                if (i == 0 || i == 1)
                {
                    PlayerOnInfo.gameObject.SetActive(true);
                }
            }
            if (PlayerOffInfo != null)
            {
                PlayerOffInfo.gameObject.SetActive(true);
            }
        }
        // Then the slots from count-1 down to 1 are switched on with their Off object hidden. Slot
        // 0 is never touched here, and a count of 0 or 1 skips this loop.
        for (int i = m_select_player_num - 1; i > 0; --i)
        {
            Transform PlayerOnInfo = null;
            Transform PlayerOffInfo = null;

            PlayerOnInfo = transform.FindChild("Player" + i + "/PlayerOn");
            PlayerOffInfo = transform.FindChild("Player" + i + "/PlayerOff" + i);
            if (PlayerOnInfo != null)
            {
                PlayerOnInfo.gameObject.SetActive(true);
            }
            if (PlayerOffInfo != null)
            {
                PlayerOffInfo.gameObject.SetActive(false);
            }
        }
	}
	
	public void TextInfo()
	{
        for (int i = 0; i < m_player_max; ++i)
        {
            Transform PlayerOn_Text = null;
            PlayerOn_Text = transform.FindChild("Player" + i + "/PlayerOn/PlayerText");

            if (PlayerOn_Text != null)
            {
                exSpriteFont PlayerOn = PlayerOn_Text.GetComponent<exSpriteFont>();
                PlayerOn.text = GameStrings.GetString("PLAYER") + " " + (i + 1);
            }
        }

        for (int i = 0; i < m_player_max; ++i)
        {
            Transform PlayerOff_Text = null;
            PlayerOff_Text = transform.FindChild("Player" + i + "/PlayerOff" + i + "/PlayerText");

            if (PlayerOff_Text != null)
            {
                exSpriteFont PlayerOff = PlayerOff_Text.GetComponent<exSpriteFont>();
                // The Off label joins the number without a space, unlike the On label.
                PlayerOff.text = GameStrings.GetString("PLAYER") + (i + 1);
            }
        }
	}
	
		public void ButtonInfo()
	{
        for (int i = 0; i < m_player_max; ++i)
        {
            // Pressing PlayerOff{i} sets the count to i+1 and pressing PlayerClose{i} sets it to
            // i. If several are pressed in one frame, the last match in loop order sets the count.
            if (GUIManager.IsButtonPressed("PlayerOff" + i))
            {
                m_select_player_num = i + 1;
                GameManager.Instance.onClickSound();
                PlayerButtonInfo(i);
            }
        }
        for (int i = 0; i < m_player_max; ++i)
        {
            if (GUIManager.IsButtonPressed("PlayerClose" + i))
            {
                m_select_player_num = i;
                GameManager.Instance.onCancelSound();
                CloseButtonInfo(i);
            }
        }
	}
	
	public override void Move()
	{	
		gameObject.SetActive(true);
		m_multi_select_flag = true;
		ScreenReset();
		base.Move();
	}
	
	public override void OnFinishMove()
	{
		// The stage select panel is deactivated only after this screen has fully moved in.
		GUIManager.Instance.Panels[(int)GUIManager.PANEL_KIND.STAGESELECT].TargetObj.gameObject.SetActive(false);
		base.OnFinishMove();
	}
    public override void Back()
    {
        // Going back restores the state that was current before and clears the multi-select flag,
        // so a retire then returns to GAME_SELECT.
        GameManager.SetNextState(GameManager.GetStateOld());
        m_multi_select_flag = false;
        base.Back();
    }

    public override void OnFinishBack()
    {
        base.OnFinishBack();
        gameObject.SetActive(false);
    }
}
