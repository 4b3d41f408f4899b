// Stand-in for the iTween plug-in, not the real one: MoveTo and ScaleTo on x and y, run through the
// engine's frames with one easing, then "oncomplete" is sent to the target.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween
{
	public enum EaseType
	{
		linear,
	}

	internal static readonly List<iTween> s_Running = new List<iTween>();
	private GameObject m_Target;
	private Hashtable m_Args;
	private bool m_Scale;
	private Vector3 m_From;
	private float m_Time;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			hash[args[i]] = args[i + 1];
		}
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Launch(target, args, false);
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Launch(target, args, true);
	}

	private static void Launch(GameObject target, Hashtable args, bool scale)
	{
		iTween tween = new iTween();
		tween.m_Target = target;
		tween.m_Args = args;
		tween.m_Scale = scale;
		tween.m_From = scale ? target.transform.localScale : target.transform.position;
		s_Running.Add(tween);
	}

	// Advances every tween by one frame; a finished one sets its end value and sends oncomplete.
	internal static void Step()
	{
		foreach (iTween tween in s_Running.ToArray())
		{
			tween.m_Time += Time.deltaTime;
			float t = Math.Min(tween.m_Time / Convert.ToSingle(tween.m_Args["time"]), 1f);
			Vector3 value = tween.m_From;
			value.x += (Convert.ToSingle(tween.m_Args["x"]) - value.x) * t;
			value.y += (Convert.ToSingle(tween.m_Args["y"]) - value.y) * t;
			if (tween.m_Scale)
			{
				tween.m_Target.transform.localScale = value;
			}
			else
			{
				tween.m_Target.transform.position = value;
			}
			if (t < 1f)
			{
				continue;
			}
			s_Running.Remove(tween);
			if (tween.m_Args.ContainsKey("oncomplete"))
			{
				tween.m_Target.SendMessage((string)tween.m_Args["oncomplete"], null, SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
