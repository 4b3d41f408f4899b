using UnityEngine;

/// <summary>
/// The ball.
/// </summary>
public class BallCtrl : MonoBehaviour
{
	public BALL_STATE m_State = BALL_STATE.NONE;

	// ボールを待機状態に戻す
	public void BallInit()
	{
		m_State = BALL_STATE.WAIT;
	}
}
