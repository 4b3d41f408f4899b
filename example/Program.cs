using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start: plays the engine's part. It builds the scene that holds the game's scripts, runs the
/// frames, turns typed lines into button presses and calls, and prints what changed.
/// </summary>
public static class Host
{
	// The stage background of the options panel.
	public static Material StageMat;

	public static void Main()
	{
		Build();
		Console.WriteLine("Scene built. One line a second: Object.Method [arg], state NAME, throw N, zombie P N, or buttons.");
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			Dictionary<string, string> seen = Look();
			// A short sound starts and ends within the line, so each frame is listened to.
			HashSet<string> heard = new HashSet<string>();
			try
			{
				Line(line, () => heard.UnionWith(Playing().Select(audio => audio.clip.name)));
			}
			catch (Exception e)
			{
				Console.WriteLine("error: " + e.Message);
			}
			heard.ExceptWith(Playing().Select(audio => audio.clip.name));
			foreach (string clip in heard)
			{
				Console.WriteLine("played: " + clip);
			}
			Print(seen);
		}
	}

	// Prints what changed; of objects that came or went, only the top one, and the new texts.
	private static Dictionary<string, string> Print(Dictionary<string, string> before)
	{
		Dictionary<string, string> after = Look();
		foreach (KeyValuePair<string, string> seen in after)
		{
			string old;
			bool fresh = !before.TryGetValue(seen.Key, out old);
			if (fresh ? (seen.Key.Contains(" ") ? seen.Value != "\"\"" : before.ContainsKey(Parent(seen.Key))) : old != seen.Value)
			{
				Console.WriteLine(seen.Key + ": " + seen.Value);
			}
		}
		foreach (string key in before.Keys)
		{
			if (!after.ContainsKey(key) && !key.Contains(" ") && after.ContainsKey(Parent(key)))
			{
				Console.WriteLine(key + ": gone");
			}
		}
		return after;
	}

	// The parent of an object; "state" for a root.
	private static string Parent(string path)
	{
		return path.Contains("/") ? path.Substring(0, path.LastIndexOf('/')) : "state";
	}

	/// <summary>
	/// A clean scene with the game's objects, set as an inspector would set them, after its first
	/// frame.
	/// </summary>
	public static void Build()
	{
		Engine.Reset();
		TweenMover.m_MoveCounter = 0;
		GUIMulutiSelect.m_select_player_num = 0;
		GUIMulutiSelect.m_multi_select_flag = false;
		GUIStageSelect.StageStartFlag = GUIStageSelect.NextStateFlag = GUIStageSelect.RetireFlag = false;
		StateGameMain.BreakPointPlayer = new int[4];

		GameManager gm = Add(null, "GameManager", typeof(GameManager)).GetComponent<GameManager>();
		gm.BallCtrl = Add(gm.gameObject, "Ball").AddComponent<BallCtrl>();
		gm.MainCamera = Add(gm.gameObject, "MainCamera").AddComponent<Camera>();
		Add(null, "SoundManager").AddComponent<SoundManager>();
		GameObject faceUI = Add(null, "FaceUI");
		GameObject pinDisplay = Add(null, "pin_display");

		GUIStageSelect stage = Panel<GUIStageSelect>("StageSelect", false);
		GUIManager gui = Add(null, "GUIManager").AddComponent<GUIManager>();
		gui.Panels = new GUIManager.Panel[5];
		gui.Panels[(int)GUIManager.PANEL_KIND.STAGESELECT] = new GUIManager.Panel { TargetObj = stage };

		GUIOption option = Panel<GUIOption>("Option", true);
		option.SEObjOn = Add(option.gameObject, "SEObjOn", typeof(Renderer));
		option.SEObjOff = Add(option.gameObject, "SEObjOff", typeof(Renderer));
		option.BGMObjOn = Add(option.gameObject, "BGMObjOn", typeof(Renderer));
		option.BGMObjOff = Add(option.gameObject, "BGMObjOff", typeof(Renderer));
		option.SleepObjOn = Add(option.gameObject, "SleepObjOn", typeof(Renderer));
		option.SleepObjOff = Add(option.gameObject, "SleepObjOff", typeof(Renderer));
		option.SEText = Add(option.gameObject, "SEText", typeof(exSpriteFont)).GetComponent<exSpriteFont>();
		option.BGMText = Add(option.gameObject, "BGMText", typeof(exSpriteFont)).GetComponent<exSpriteFont>();
		option.SleepText = Add(option.gameObject, "SleepText", typeof(exSpriteFont)).GetComponent<exSpriteFont>();
		option.m_stageMat = StageMat = new Material();

		GUIMulutiSelect multiSelect = Panel<GUIMulutiSelect>("MultiSelect", true);
		multiSelect.gameObject.SetActive(false);
		for (int i = 0; i < 4; ++i)
		{
			Add(multiSelect.gameObject, "Player" + i + "/PlayerOn/PlayerText", typeof(exSpriteFont));
			Add(multiSelect.gameObject, "Player" + i + "/PlayerOff" + i + "/PlayerText", typeof(exSpriteFont));
		}

		GUIMultiResult multiResult = Panel<GUIMultiResult>("MultiResult", false);
		multiResult.FaceUI = faceUI;
		for (int i = 0; i < 4; ++i)
		{
			Add(multiResult.gameObject, "Line" + i);
		}

		GUIMenu menu = Panel<GUIMenu>("Menu", true);
		menu.FaceUI = faceUI;
		menu.pin_display = pinDisplay;
		for (int i = 0; i < 10; ++i)
		{
			foreach (string part in i == 9 ? new[] { "First", "Second", "Third", "Sum" } : new[] { "First", "Second", "Sum" })
			{
				Add(menu.gameObject, "PoseScore/Frame" + i + "/" + part, typeof(exSpriteFont));
			}
		}
		menu.retire_dialog = Add(menu.gameObject, "RetireDialog", typeof(TweenMover)).GetComponent<TweenMover>();
		Scaled(menu.retire_dialog);
		foreach (string path in new[] { "Text", "Yes/YesText", "No/NoText" })
		{
			Add(menu.retire_dialog.gameObject, path, typeof(exSpriteFont));
		}

		GUINewStageDialog dialog = Panel<GUINewStageDialog>("NewStageDialog", false);
		dialog.gameObject.SetActive(false);

		PlayerScript player = Add(null, "Player", typeof(PlayerScript), typeof(exSprite), typeof(exSpriteAnimation)).GetComponent<PlayerScript>();
		player.character = player.GetComponent<exSprite>();
		SpAnimEventHandle effect = Add(null, "Effect", typeof(SpAnimEventHandle), typeof(ParticleEmitter)).GetComponent<SpAnimEventHandle>();
		effect.fx = effect.GetComponent<ParticleEmitter>();

		Engine.Frame();
	}

	// A sliding panel parks at x 1000 and moves in to 0; a scaling one opens from 0 to 1.
	private static T Panel<T>(string name, bool slides) where T : TweenMover
	{
		T panel = Add(null, name, typeof(T)).GetComponent<T>();
		panel.m_ListObjPosToIn = new Vector3(1000, 0, 0);
		panel.m_ListObjPosToOut = new Vector3(-1000, 0, 0);
		panel.m_screenstartFlag = slides;
		if (slides)
		{
			panel.transform.localPosition = panel.m_ListObjPosToIn;
			panel.m_ListObjScaDef = panel.m_ListObjScaToIn = Vector3.one;
		}
		else
		{
			Scaled(panel);
		}
		return panel;
	}

	private static void Scaled(TweenMover panel)
	{
		panel.m_ListObjScaDef = Vector3.one;
		panel.m_ListObjScaToIn = panel.transform.localScale = Vector3.zero;
	}

	// The object at a path under the parent, made with the components where it is missing.
	private static GameObject Add(GameObject parent, string path, params Type[] components)
	{
		GameObject obj = parent;
		foreach (string name in path.Split('/'))
		{
			Transform child = obj == null ? null : obj.transform.FindChild(name);
			if (child == null)
			{
				child = new GameObject(name).transform;
				child.parent = obj == null ? null : obj.transform;
			}
			obj = child.gameObject;
		}
		foreach (Type type in components)
		{
			obj.AddComponent(type);
		}
		return obj;
	}

	/// <summary>
	/// Runs one typed line as one second of frames: a call, a state, a throw, zombie points, or the
	/// buttons and keys down in its first frame.
	/// </summary>
	public static void Line(string line, Action eachFrame = null)
	{
		string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		string[] down = new string[0];
		if (words.Length == 0)
		{
		}
		else if (words[0] == "state")
		{
			GameManager.SetNextState((STATE)Enum.Parse(typeof(STATE), words[1]));
		}
		else if (words[0] == "throw")
		{
			GameManager.SetThrowScore(int.Parse(words[1]));
		}
		else if (words[0] == "zombie")
		{
			StateGameMain.BreakPointPlayer[int.Parse(words[1])] += int.Parse(words[2]);
		}
		else if (words[0].Contains("."))
		{
			string[] call = words[0].Split('.');
			GameObject target = Find(call[0]);
			if (target == null)
			{
				throw new ArgumentException("no object " + call[0]);
			}
			if (words.Length > 1)
			{
				target.SendMessage(call[1], Argument(words[1]));
			}
			else
			{
				target.SendMessage(call[1]);
			}
		}
		else
		{
			down = words;
		}
		for (int i = 0; i < 60; ++i)
		{
			Engine.Frame(i == 0 ? down : new string[0]);
			if (eachFrame != null)
			{
				eachFrame();
			}
		}
	}

	private static object Argument(string word)
	{
		int number;
		float real;
		if (int.TryParse(word, out number)) return number;
		if (float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out real)) return real;
		return word;
	}

	// The sources that play now.
	public static List<AudioSource> Playing()
	{
		List<AudioSource> sources = new List<AudioSource>();
		foreach (GameObject obj in Engine.Objects)
		{
			AudioSource audio = obj.GetComponent<AudioSource>();
			if (audio && audio.isPlaying)
			{
				sources.Add(audio);
			}
		}
		return sources;
	}

	// A root object of the scene by its name.
	public static GameObject Find(string name)
	{
		foreach (GameObject obj in Engine.Objects)
		{
			if (obj.name == name && obj.transform.parent == null)
			{
				return obj;
			}
		}
		return null;
	}

	/// <summary>
	/// What a player would see: the state, each object shown or hidden, label texts, renderers,
	/// sounds, the camera, the sprite animation, the particles and the options background.
	/// </summary>
	public static Dictionary<string, string> Look()
	{
		Dictionary<string, string> seen = new Dictionary<string, string>();
		seen["state"] = GameManager.GetState().ToString();
		seen["Option background"] = StageMat.mainTexture ? StageMat.mainTexture.name : "none";
		foreach (GameObject obj in Engine.Objects)
		{
			string path = obj.name;
			for (Transform up = obj.transform.parent; up != null; up = up.parent)
			{
				path = up.name + "/" + path;
			}
			seen[path] = obj.activeSelf ? "shown" : "hidden";
			if (obj.GetComponent<exSpriteFont>()) seen[path + " text"] = "\"" + obj.GetComponent<exSpriteFont>().text + "\"";
			if (obj.GetComponent<Renderer>()) seen[path + " renderer"] = obj.GetComponent<Renderer>().enabled ? "on" : "off";
			if (obj.GetComponent<Camera>()) seen[path + " camera"] = obj.GetComponent<Camera>().enabled ? "on" : "off";
			if (obj.GetComponent<exSpriteAnimation>()) seen[path + " plays"] = obj.GetComponent<exSpriteAnimation>().playing;
			if (obj.GetComponent<ParticleEmitter>()) seen[path + " particles"] = obj.GetComponent<ParticleEmitter>().particleCount.ToString();
			AudioSource audio = obj.GetComponent<AudioSource>();
			if (audio)
			{
				seen[path + " sound"] = audio.isPlaying ? audio.clip.name + " at volume " + audio.volume.ToString("0.00", CultureInfo.InvariantCulture) : "silent";
			}
		}
		return seen;
	}
}
