// Stand-in for the ex2D plug-in, not the real one: the sprite, sprite font and sprite animation
// members that the game's scripts call.
using UnityEngine;

public class exSpriteFont : MonoBehaviour
{
	public string text = string.Empty;
}

public class exSprite : MonoBehaviour
{
	public exSpriteAnimation spanim { get { return GetComponent<exSpriteAnimation>(); } }
}

public class exSpriteAnimation : MonoBehaviour
{
	// The name of the clip it plays.
	public string playing;

	public void Play(string name)
	{
		playing = name;
	}
}
