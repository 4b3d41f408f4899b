using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's state, the players' throws and the UI sounds. Awake registers it as SoundManager
/// does, and the static getters read that instance.
/// </summary>
public class GameManager : MonoBehaviour
{
	// インスタンス
	private static GameManager sInstance;
	public static GameManager Instance
	{
		get { return sInstance; }
	}

	public BallCtrl BallCtrl;
	public Camera MainCamera;

	private STATE m_State = STATE.INIT;
	private STATE m_StateOld = STATE.NONE;

	// 4 players with 21 throw slots each, -1 where no ball was thrown
	private int[][] m_ScoreFrame = new int[4][];
	private int m_Player;
	private int m_Frame;

	void Awake()
	{
		sInstance = this;
		SetNextGameState(GAME_STATE.INIT);
	}

	public static STATE GetState()
	{
		return sInstance.m_State;
	}

	public static STATE GetStateOld()
	{
		return sInstance.m_StateOld;
	}

	// The state before becomes the old one, so SetNextState(GetStateOld()) goes back.
	public static void SetNextState(STATE state)
	{
		sInstance.m_StateOld = sInstance.m_State;
		sInstance.m_State = state;
	}

	// INIT starts a new game: every throw is cleared.
	public static void SetNextGameState(GAME_STATE state)
	{
		if (state == GAME_STATE.INIT)
		{
			for (int i = 0; i < sInstance.m_ScoreFrame.Length; ++i)
			{
				sInstance.m_ScoreFrame[i] = new int[21];
				for (int j = 0; j < 21; ++j)
				{
					sInstance.m_ScoreFrame[i][j] = -1;
				}
			}
			sInstance.m_Player = 0;
			sInstance.m_Frame = 0;
		}
	}

	public void SetActiveBallCtrl(bool flag)
	{
		BallCtrl.gameObject.SetActive(flag);
	}

	public void onClickSound()
	{
		PlaySE(SE_KIND.OK);
	}

	public void onCancelSound()
	{
		PlaySE(SE_KIND.CANSEL);
	}

	// The prefab holds an AudioSource and a UISound, which plays it once and destroys it.
	private void PlaySE(SE_KIND kind)
	{
		Instantiate(Resources.Load("Sound/SE/" + kind, typeof(GameObject)));
	}

	/// <summary>
	/// Records the pins of the next throw. Once the current player's frame is over the throw goes
	/// to the next player, and after the last player to the next frame; a finished game takes none.
	/// </summary>
	public static void SetThrowScore(int pins)
	{
		GameManager gm = sInstance;
		if (IsFrameOver(gm.m_ScoreFrame[gm.m_Player], gm.m_Frame))
		{
			int players = GUIMulutiSelect.m_multi_select_flag ? GetMultiNum() : 1;
			int next = gm.m_Player + 1 < players ? gm.m_Player + 1 : 0;
			if (next == 0 && gm.m_Frame == 9)
			{
				return;
			}
			if (next == 0)
			{
				gm.m_Frame++;
			}
			gm.m_Player = next;
		}
		int[] slots = gm.m_ScoreFrame[gm.m_Player];
		int slot = gm.m_Frame * 2;
		while (slots[slot] >= 0)
		{
			slot++;
		}
		slots[slot] = pins;
	}

	// A frame ends after a strike or two balls; the tenth gives a third ball after a strike or spare.
	private static bool IsFrameOver(int[] slots, int frame)
	{
		if (frame < 9)
		{
			return slots[frame * 2] == 10 || slots[frame * 2 + 1] >= 0;
		}
		return slots[20] >= 0 || (slots[19] >= 0 && slots[18] + slots[19] < 10);
	}

	public static int[] GetScoreFramePlayer(int player)
	{
		return sInstance.m_ScoreFrame[player];
	}

	public static int[] GetScoreFrame()
	{
		return GetScoreFramePlayer(sInstance.m_Player);
	}

	/// <summary>
	/// The ten running totals: a strike adds the next two balls, a spare the next one, and a ball
	/// not yet thrown adds nothing.
	/// </summary>
	public static int[] GetScorePlayer(int player)
	{
		int[] slots = sInstance.m_ScoreFrame[player];
		List<int> balls = new List<int>();
		int[] first = new int[11];
		for (int f = 0; f < 10; ++f)
		{
			first[f] = balls.Count;
			for (int i = f * 2; i < (f == 9 ? 21 : f * 2 + 2); ++i)
			{
				if (slots[i] >= 0)
				{
					balls.Add(slots[i]);
				}
			}
		}
		first[10] = balls.Count;

		int[] scores = new int[10];
		int total = 0;
		for (int f = 0; f < 10; ++f)
		{
			int end = first[f + 1];
			if (f < 9 && end > first[f] && balls[first[f]] == 10)
			{
				end += 2;
			}
			else if (f < 9 && end - first[f] == 2 && balls[first[f]] + balls[first[f] + 1] == 10)
			{
				end += 1;
			}
			for (int i = first[f]; i < end && i < balls.Count; ++i)
			{
				total += balls[i];
			}
			scores[f] = total;
		}
		return scores;
	}

	public static int[] GetScore()
	{
		return GetScorePlayer(sInstance.m_Player);
	}

	public static int GetFrameCount()
	{
		return sInstance.m_Frame;
	}

	public static int GetMultiNum()
	{
		return GUIMulutiSelect.m_select_player_num;
	}

	// 1.0 and 0.5 more for each full 50 points: 80 gives 1.5.
	public static float GetScoreBonus(int score)
	{
		return 1.0f + 0.5f * (score / 50);
	}
}
