using System.Globalization;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from the example's clean scene, in English, and types lines as a user would.
/// </summary>
public abstract class SceneTest
{
	protected SceneTest()
	{
		CultureInfo.CurrentCulture = new CultureInfo("en-US");
		Host.Build();
	}

	protected static void Lines(params string[] lines)
	{
		foreach (string line in lines)
		{
			Host.Line(line);
		}
	}

	// An object by its path from a root; null when it is missing.
	protected static GameObject Obj(string path)
	{
		string[] parts = path.Split(new[] { '/' }, 2);
		GameObject root = Host.Find(parts[0]);
		Transform child = parts.Length == 1 || root == null ? null : root.transform.FindChild(parts[1]);
		return parts.Length == 1 ? root : child == null ? null : child.gameObject;
	}

	protected static string Text(string path)
	{
		return Obj(path).GetComponent<exSpriteFont>().text;
	}

	protected static AudioSource Playing(string clip)
	{
		return Host.Playing().Find(audio => audio.clip.name == clip);
	}
}
