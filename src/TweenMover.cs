/*
 * Slides or scales its GameObject toward inspector-set positions and scales with iTween, counting
 * running tweens in a static counter that every instance shares. Each tween start increments
 * m_MoveCounter and its oncomplete handler decrements it, so getMoveCounter is true only when no
 * tween of any mover is in flight. OnFinishBack also forwards the finished mover to a configured
 * method on another object.
 */
using UnityEngine;

public class TweenMover : MonoBehaviour {

	public Vector3 m_ListObjPosDef;
	public Vector3 m_ListObjPosToIn;
	public Vector3 m_ListObjPosToOut;
	public Vector3 m_ListObjScaDef;
	public Vector3 m_ListObjScaToIn;
	public GameObject m_CallBackClass_FinishBack;
	public string m_MethodToInvoke_FinishBack;
	public bool m_screenstartFlag;
	/// <summary>
	/// Static, so one count covers every mover in the scene.
	/// </summary>
	public static int m_MoveCounter;

	// Use this for initialization
	protected void Start ()
	{
		if (m_screenstartFlag){
			// Screen-start movers are parked at x 1000 and hidden until something shows them.
			transform.localPosition=new Vector3(1000f,0f,-40f);
			gameObject.SetActive(false);	
		}
	}
	
	// Update is called once per frame
	void Update (){
		  
	}
	
	public virtual void OnFinishMove(){
		m_MoveCounter--;
	}
	
	public virtual void OnFinishNext(){
		m_MoveCounter--;
	}
	
	public virtual void OnFinishBack(){
		if(m_CallBackClass_FinishBack != null && 
		   (m_MethodToInvoke_FinishBack != null &&
		   m_MethodToInvoke_FinishBack != string.Empty)){
			// The mover itself is the argument, and DontRequireReceiver avoids an error when the
			// target lacks the method.
			m_CallBackClass_FinishBack.SendMessage(
			                                       m_MethodToInvoke_FinishBack,
			                                       this,
			                                       SendMessageOptions.DontRequireReceiver);
		}			
		m_MoveCounter--;
		Common.SystemGCCollect();
	}
	
	public virtual void OnFinishScale(){
		m_MoveCounter--;
	}
	
	public virtual void OnFinishClose(){
		m_MoveCounter--;
	}
	
	public virtual void Move(){
		Move(0.4f);
	}
	
	public virtual void Move(float time){
		m_MoveCounter++;
		GameObject target=gameObject;
		// Only x and y are tweened, so z stays put; iTween calls the oncomplete name on this
		// object, so the handler names must match.
		iTween.MoveTo(target, iTween.Hash(
			"x",m_ListObjPosDef.x,
			"y",m_ListObjPosDef.y,
			"time", time,
			"oncomplete", "OnFinishMove",
			"easetype",iTween.EaseType.linear));
	}
	
	public virtual void Next(float time){
		m_MoveCounter++;
		GameObject target=gameObject;
		iTween.MoveTo(target, iTween.Hash(
			"x",m_ListObjPosToOut.x,
			"y",m_ListObjPosToOut.y,
			"time", time,
			"oncomplete", "OnFinishNext",
			"easetype",iTween.EaseType.linear));
	}
	
	public virtual void Scale(){
		m_MoveCounter++;
		GameObject target=gameObject;
		// A fixed 0.5 s with iTween's default ease, unlike the linear moves.
		iTween.ScaleTo(target,iTween.Hash("x",m_ListObjScaDef.x,"y",m_ListObjScaDef.y,"time",0.5f,"oncomplete","OnFinishScale"));
	}
	
	public virtual void Back(){
		Back(0.4f);
	}
	
	public virtual void Back(float time){
		m_MoveCounter++;
		GameObject target=gameObject;
		iTween.MoveTo(target, iTween.Hash(
			"x", m_ListObjPosToIn.x,
			"y", m_ListObjPosToIn.y,
			"time", time,
			"oncomplete", "OnFinishBack",
			"easetype",iTween.EaseType.linear));
	}

	public virtual void Close(){
		m_MoveCounter++;
		GameObject target=gameObject;
		iTween.ScaleTo(target,iTween.Hash(
			"x",m_ListObjScaToIn.x,
			"y",m_ListObjScaToIn.y,
			"time", 0.3f,
			"oncomplete", "OnFinishClose"));
	}

	public static bool getMoveCounter(){
		// True means no tween started by any mover is still running.
		if(m_MoveCounter==0)return true;
		else return false;
	}
}
