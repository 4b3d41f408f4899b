/*
 * Builds the multiplayer result screen. For each of up to four players it instantiates a
 * ResultPlayerParts prefab, fills that row's ten-frame score card from GameManager's per-player
 * arrays, and then writes the bowling score, zombie points, bonus and combined total. Scale runs
 * ScoreSet first because PointSet and PlayerNumCheck find the player rows by the names
 * "Player0".."Player3" that ScoreSet gives them. Separator lines are shown according to the player
 * count. Close destroys the instantiated rows before tweening out, so each Scale builds them
 * again.
 */
using UnityEngine;

public class GUIMultiResult : TweenMover 
{
	public GameObject FaceUI;
    /// <summary>
    /// Set to 4 in Start; it sizes m_playerResults and bounds the player loops in ScoreSet and
    /// PlayerNumCheck.
    /// </summary>
    private int m_player_max;
    /// <summary>
    /// Holds one instantiated row per player slot; a slot is null when its row has not been built
    /// or has already been destroyed.
    /// </summary>
    private GameObject[] m_playerResults;
	// Use this for initialization
	void Start () 
	{
        m_player_max = 4;

        // Any rows left from an earlier run are destroyed and their slots cleared; the array is
        // only allocated if none exists yet.
        if (m_playerResults == null)
        {
            m_playerResults = new GameObject[m_player_max];
        }
        for (int nPlayer = 0; nPlayer < m_playerResults.Length; nPlayer++)
        {
            if (m_playerResults[nPlayer] != null)
            {
                Object.Destroy(m_playerResults[nPlayer]);
            }
            m_playerResults[nPlayer] = null;
        }
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	public override void Scale()
	{
		// FaceUI is hidden while the results are shown.
		FaceUI.SetActive(false);
		gameObject.SetActive(true);
        ScoreSet();
        PointSet();
        LineSet();
        PlayerNumCheck();
		base.Scale();
	}
	
	public override void OnFinishScale()
	{
		base.OnFinishScale();
	}
	
	public override void Close()
	{
        DestroyPlayerObjects();
		base.Close();
	}
	
	public override void OnFinishClose()
	{
		base.OnFinishClose();
		gameObject.SetActive(false);
	}
    public void PlayerNumCheck()
    {
        Transform Player = null;
        // All four rows are hidden first, and then only the first m_select_player_num rows are
        // shown again; for example, 3 shows Player0 to Player2. This count comes from
        // GUIMulutiSelect, not from GameManager.GetMultiNum().
        for (int i = 0; i < m_player_max; ++i)
        {
            Player = transform.FindChild("Player" + i);
            // プレイヤが存在したら非表示
            if(Player != null) Player.gameObject.SetActive(false);
        }
        for (int i = 0; i < GUIMulutiSelect.m_select_player_num; ++i)
        {
            Player = transform.FindChild("Player" + i);
            // プレイヤが存在したら表示
            if (Player != null) Player.gameObject.SetActive(true);
        }
    }
    public void ScoreSet()
    {
        Transform Player = null;
        Transform First = null;
        Transform Second = null;
        Transform Third = null;
        Transform Sum = null;
        exSpriteFont FirstF = null;
        exSpriteFont SecondF = null;
        exSpriteFont ThirdF = null;
        exSpriteFont SumF = null;

        // リザルトプレイヤー
        GameObject result_player_obj = (GameObject)Resources.Load("UI/ResultPlayerParts");

        for (int i = 0; i < m_player_max; ++i)
        {
            if(result_player_obj == null) break;
            if (m_playerResults[i] == null)
            {
                GameObject player_result = (GameObject)Object.Instantiate(result_player_obj);
                player_result.name = "Player" + i;
                player_result.transform.parent = transform;
                // Rows stack downward 160 units apart: y is 150, -10, -170 and -330 for players 0
                // to 3, all at z -10.
                player_result.transform.localPosition = new Vector3(0, 150 - (160 * i), -10);
                player_result.transform.localScale = Vector3.one;
                m_playerResults[i] = player_result;
            }


            Player = m_playerResults[i].transform;
            // Rows are built for all four slots, and those at or past GetMultiNum() are then
            // destroyed again; with two players, slots 2 and 3 are created and removed in the same
            // call.
            if (i >= GameManager.GetMultiNum())
            {
                Object.Destroy(m_playerResults[i]);
                m_playerResults[i] = null;
                continue;
            }
            int [] scoresFrame =  GameManager.GetScoreFramePlayer(i);
            int[] scores = GameManager.GetScorePlayer(i);
            for (int j = 0; j < 10; ++j)
            {
                if(Player == null)
                {
                    break;
                }
                {
                    First = Player.FindChild("GameMainScore/Frame" + j + "/First");
                    Second= Player.FindChild("GameMainScore/Frame" + j + "/Second");
                    Third = Player.FindChild("GameMainScore/Frame" + j + "/Third");
                    Sum = Player.FindChild("GameMainScore/Frame" + j + "/Sum");
                    if (First != null)
                    {
                        FirstF = First.GetComponent<exSpriteFont>();
                        FirstF.text = string.Empty;
                        // Each cell is cleared first, so no text from an earlier game can remain.
                        // A first throw of 10 shows "W", 0 shows "G", and any other positive count
                        // shows as a number.
                        if (scoresFrame[j * 2] > 0)
                        {
                            FirstF.text = scoresFrame[j * 2] + string.Empty;
                        }
                        if (scoresFrame[j * 2] == 10)
                        {
                            FirstF.text = "W";
                        }
                        else if (scoresFrame[j * 2] == 0)
                        {
                            FirstF.text = "G";
                        }
                    }
                    if (Second != null)
                    {
                        SecondF = Second.GetComponent<exSpriteFont>();
                        SecondF.text = string.Empty;
                        if (scoresFrame[j * 2 + 1] > 0)
                        {
                            SecondF.text = scoresFrame[j * 2 + 1] + string.Empty;
                        }
                        // A pair that sums to 10 shows "M" in place of the second count, for
                        // example 6 then 4; otherwise a second throw of 0 shows "P".
                        if ((scoresFrame[j * 2] + scoresFrame[j * 2 + 1]) == 10)
                        {
                            SecondF.text = "M";
                        }
                        else if (scoresFrame[j * 2 + 1] == 0)
                        {
                            SecondF.text = "P";
                        }
                    }
                    if (Third != null)
                    {
                        ThirdF = Third.GetComponent<exSpriteFont>();
                        ThirdF.text = string.Empty;
                        // Entries 18, 19 and 20 are the last frame's three throws. Where a Third
                        // child exists, these checks rewrite the Second text set just above, in
                        // the order M, W, P, with the last match winning: 3 then 7 gives "M", 10
                        // then 10 gives "W", and 10 then 0 gives "P".
                        if (scoresFrame[18] >= 0 || scoresFrame[19] >= 0)
                        {
                            if (scoresFrame[18] + scoresFrame[19] == 10 &&
                                scoresFrame[19] != 0)
                            {
                                SecondF.text = "M";
                            }
                            if (scoresFrame[18] == 10 && scoresFrame[19] == 10)
                            {
                                SecondF.text = "W";
                            }
                            if (scoresFrame[19] == 0)
                            {
                                SecondF.text = "P";
                            }
                        }
                        // The third throw shows as a number, then becomes "M" when a strike is
                        // followed by a pair making 10 (10, 4, 6), "W" for three strikes or a
                        // spare followed by 10 (3, 7, 10), and "P" for 0. A negative entry leaves
                        // the cell empty.
                        if (scoresFrame[20] >= 0)
                        {
                            ThirdF.text = scoresFrame[20] + string.Empty;
                            if (scoresFrame[18] == 10 && scoresFrame[19] != 10 && scoresFrame[19] + scoresFrame[20] == 10)
                            {
                                ThirdF.text = "M";
                            }
                            if ((scoresFrame[18] == 10 && scoresFrame[19] == 10 && scoresFrame[20] == 10) ||
                                scoresFrame[19] != 0 && (scoresFrame[18] + scoresFrame[19] == 10 && scoresFrame[20] == 10))
                            {
                                ThirdF.text = "W";
                            }
                            if (scoresFrame[20] == 0)
                            {
                                ThirdF.text = "P";
                            }
                        }
                    }
                    if (Sum != null)
                    {
                        SumF = Sum.GetComponent<exSpriteFont>();
                        // Unlike the pause menu, this shows every frame's total, zeros included.
                        SumF.text = scores[j] + string.Empty;
                    }
                }
            }
        }
    }
    public void PointSet()
    {
        Transform Player = null;
        Transform PlayerNumber = null;
        Transform Strike = null;
        Transform ZombiePoint = null;
        Transform ScoreBonus = null;
        Transform Sum = null;
        exSpriteFont PlayerNumberF = null;
        exSpriteFont StrikeF = null;
        exSpriteFont ZombiePointF = null;
        exSpriteFont ScoreBonusF = null;
        exSpriteFont SumF = null;
        // Rows are looked up by name, so this step relies on ScoreSet having built them.
        for (int i = 0; i < GameManager.GetMultiNum(); ++i)
        {
            Player = transform.FindChild("Player" + i);
            if (Player != null)
            {
                PlayerNumber = Player.FindChild("PlayerNumberBg/PlayerNumber");
                if (PlayerNumber != null)
                {
                    PlayerNumberF = PlayerNumber.GetComponent<exSpriteFont>();
                    PlayerNumberF.text = GameStrings.GetString("PLAYER")+ " " + (i + 1);
                }

                Strike = Player.FindChild("ScoreBg/BowlingScoreText/BowlingScore");
                if (Strike != null)
                {
                    StrikeF = Strike.GetComponent<exSpriteFont>();
                    // Entry 9 of the player's score array, the last of the ten frame values, is
                    // shown as the bowling score and also drives the bonus.
                    StrikeF.text = GameManager.GetScorePlayer(i)[9] + string.Empty;
                }

                ZombiePoint = Player.FindChild("ScoreBg/ZombiePointText/ZombiePoint");
                if (ZombiePoint != null)
                {
                    ZombiePointF = ZombiePoint.GetComponent<exSpriteFont>();
                    ZombiePointF.text = StateGameMain.BreakPointPlayer[i] + string.Empty;
                }

                ScoreBonus = Player.FindChild("ScoreBg/ScoreBonusText/ScoreBonus");
                if (ScoreBonus != null)
                {
                    ScoreBonusF = ScoreBonus.GetComponent<exSpriteFont>();
                    ScoreBonusF.text = GameStrings.GetString("asta") + " " + GameManager.GetScoreBonus(GameManager.GetScorePlayer(i)[9]);
                }

                Sum = Player.FindChild("ScoreBg/TotalPointBg/SumZombiePointText/SumZombiePoint");
                if (Sum != null)
                {
                    SumF = Sum.GetComponent<exSpriteFont>();
                    // The total is (zombie points + bowling score) × bonus, truncated by the int
                    // cast; for example, 100 points, a score of 55 and a bonus of 1.5 give 232.5,
                    // shown as 232.
                    SumF.text = ((int)((StateGameMain.BreakPointPlayer[i] + GameManager.GetScorePlayer(i)[9]) * GameManager.GetScoreBonus(GameManager.GetScorePlayer(i)[9]))) + string.Empty;
                }
            }
        }
    }

    // リザルトの破棄
    public void DestroyPlayerObjects()
    {
        // Destroys each built row and nulls its slot, so ScoreSet instantiates fresh rows on the
        // next Scale.
        for (int nPlayer = 0; nPlayer < m_playerResults.Length; nPlayer++)
        {
            if (m_playerResults[nPlayer] != null)
            {
                Object.Destroy(m_playerResults[nPlayer]);
            }
            m_playerResults[nPlayer] = null;
        }
    }

    public void LineSet()
    {
        Transform line = null;
        // All four lines are hidden first. Two players then show Line0, three show Line0 and
        // Line1, and four show all four; one player, or any other count, shows none.
        for (int i = 0; i < 4; ++i)
        {
            line = transform.FindChild("Line" + i);
            if (line != null)
            {
                line.gameObject.SetActive(false);
                if(GameManager.GetMultiNum() == 2 && i == 0)
                {
                    line.gameObject.SetActive(true);
                }
                else if(GameManager.GetMultiNum() == 3 )
                {
                    if(i == 0 || i == 1)
                        line.gameObject.SetActive(true);
                }
                else if (GameManager.GetMultiNum() == 4)
                {
                    line.gameObject.SetActive(true);
                }
            }
        }
    }
}
