using UnityEngine;

/// <summary>
/// The scene's panels and the buttons pressed in this frame.
/// </summary>
public class GUIManager : MonoBehaviour
{
	public enum PANEL_KIND
	{
		STAGESELECT = 4,	// ステージ選択
	};

	public class Panel
	{
		public TweenMover TargetObj;
	}

	// インスタンス
	private static GUIManager sInstance;
	public static GUIManager Instance
	{
		get { return sInstance; }
	}

	public Panel[] Panels;

	void Awake()
	{
		sInstance = this;
	}

	public void PanelScale(PANEL_KIND kind)
	{
		Panels[(int)kind].TargetObj.Scale();
	}

	public static bool IsButtonPressed(string name)
	{
		return Input.GetButtonDown(name);
	}

	public static bool IsKeyEscape()
	{
		return Input.GetKeyDown(KeyCode.Escape);
	}
}
