/*
 * Checks the scoring rules and the sound objects directly. Balls go in through
 * GameManager.SetThrowScore, and the tests read back the running score, the per-ball frames and
 * the frame count. SoundObject instances are stepped with Frames, and their AudioSource is found
 * with SourceOf. SetNextGameState(GAME_STATE.INIT) resets the game before a second game in the
 * same test.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The rules that the jobs rest on: the scoring and the sound objects.
/// </summary>
public class RuleTests : SceneTest
{
	private static void Throw(params int[] pins)
	{
		foreach (int count in pins)
		{
			GameManager.SetThrowScore(count);
		}
	}

	[Fact]
	public void StrikesAddTwoBallsSparesOneAndUnthrownNone()
	{
		// The strike plus 3 and 4 gives 17, the open 3 + 4 gives 24, and the spare 6 + 4 takes the
		// next 5 for 39. The open 5 gives 44, which carries through the unplayed frames. The
		// strike's second slot and the unthrown ball hold -1, and 3 is the zero-based frame in
		// play.
		Throw(10, 3, 4, 6, 4, 5);
		Assert.Equal(new[] { 17, 24, 39, 44, 44, 44, 44, 44, 44, 44 }, GameManager.GetScore());
		Assert.Equal(new[] { 10, -1, 3, 4, 6, 4, 5, -1 }, GameManager.GetScoreFrame()[0..8]);
		Assert.Equal(3, GameManager.GetFrameCount());
	}

	[Fact]
	public void TheTenthFrameGivesAThirdBallOnlyAfterAStrikeOrSpare()
	{
		// Eighteen zeros fill frames 0 to 8. The spare 7 + 3 earns a third ball of 5, for 15, and
		// the extra 9 is not recorded.
		Throw(new int[18]);
		Throw(7, 3, 5, 9);
		Assert.Equal(new[] { 7, 3, 5 }, GameManager.GetScoreFrame()[18..21]);
		Assert.Equal(15, GameManager.GetScore()[9]);
		Assert.Equal(9, GameManager.GetFrameCount());

		// After the reset, an open 3 + 4 leaves the third slot at -1 and ignores the 5, for 7.
		GameManager.SetNextGameState(GAME_STATE.INIT);
		Throw(new int[18]);
		Throw(3, 4, 5);
		Assert.Equal(new[] { 3, 4, -1 }, GameManager.GetScoreFrame()[18..21]);
		Assert.Equal(7, GameManager.GetScore()[9]);
	}

	[Fact]
	public void APerfectGameIsThreeHundredAndShowsThreeMarksInTheTenth()
	{
		// Twelve strikes make 300, and the bonus is 4.0 at 300 and 1.0 at 49, so the total with no
		// zombie points is 300 × 4 = 1200.
		Throw(10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10);
		Assert.Equal(300, GameManager.GetScore()[9]);
		Assert.Equal(4.0f, GameManager.GetScoreBonus(300));
		Assert.Equal(1.0f, GameManager.GetScoreBonus(49));

		GUIMulutiSelect.m_select_player_num = 1;
		Lines("MultiResult.Scale");
		Assert.Equal("W W W 300", Text("MultiResult/Player0/GameMainScore/Frame9/First") + " " + Text("MultiResult/Player0/GameMainScore/Frame9/Second")
			+ " " + Text("MultiResult/Player0/GameMainScore/Frame9/Third") + " " + Text("MultiResult/Player0/GameMainScore/Frame9/Sum"));
		Assert.Equal("1200", Text("MultiResult/Player0/ScoreBg/TotalPointBg/SumZombiePointText/SumZombiePoint"));
	}

	[Fact]
	public void TheTenthFrameMarksAGutterAfterAStrikeAndASpareOnTheThirdBall()
	{
		// In the tenth frame a strike then 0 shows W P, and a strike then 3 and 7 shows the 7 as
		// the spare mark M.
		GUIMulutiSelect.m_select_player_num = 1;
		Throw(new int[18]);
		Throw(10, 0);
		Lines("Menu.PoseScore");
		Assert.Equal("W P", Text("Menu/PoseScore/Frame9/First") + " " + Text("Menu/PoseScore/Frame9/Second"));

		GameManager.SetNextGameState(GAME_STATE.INIT);
		Throw(new int[18]);
		Throw(10, 3, 7);
		Lines("MultiResult.Scale");
		Assert.Equal("W 3 M", Text("MultiResult/Player0/GameMainScore/Frame9/First") + " " + Text("MultiResult/Player0/GameMainScore/Frame9/Second")
			+ " " + Text("MultiResult/Player0/GameMainScore/Frame9/Third"));
	}

	/// <summary>
	/// Each step advances the engine one frame, then calls Update on the sound itself.
	/// </summary>
	private static void Frames(SoundObject sound, int count)
	{
		for (int i = 0; i < count; ++i)
		{
			Engine.Frame();
			sound.Update();
		}
	}

	/// <summary>
	/// Returns the AudioSource of the engine object whose instance ID matches the sound's handle,
	/// or null when none matches.
	/// </summary>
	private static AudioSource SourceOf(SoundObject sound)
	{
		foreach (GameObject obj in Engine.Objects)
		{
			if (obj.GetInstanceID() == sound.GetHandle())
			{
				return obj.GetComponent<AudioSource>();
			}
		}
		return null;
	}

	[Fact]
	public void SoundObjectsPauseAndResumeBgmAndReleaseSe()
	{
		GameObject source = new GameObject("Source");
		source.AddComponent<AudioSource>();
		SoundObject bgm = new SoundObject();
		// Init fails on null and succeeds on a free source; once playing, the same object refuses
		// another Init.
		Assert.False(bgm.Init(null));
		Assert.True(bgm.Init(source));
		bgm.Play(SoundMan.SOUND_KIND.BGM, (AudioClip)Resources.Load("Sound/BGM/Menu", typeof(AudioClip)), 1.0f, 0.8f, true);
		Assert.False(bgm.Init(source));
		AudioSource audio = SourceOf(bgm);
		Frames(bgm, 30);
		float held = audio.volume;
		// While paused for 30 frames, the volume stays where the fade stopped; after resuming, 31
		// frames finish the fade at 0.8.
		bgm.Pause(true);
		Frames(bgm, 30);
		Assert.False(audio.isPlaying);
		Assert.Equal(held, audio.volume);
		bgm.Pause(false);
		Assert.True(audio.isPlaying);
		Frames(bgm, 31);
		Assert.Equal(0.8f, audio.volume, 3);
		Assert.True(bgm.IsSoundName("Menu"));

		SoundObject se = new SoundObject();
		se.Init(source);
		// After six frames the effect reports about 0.1 s played, and ten frames later it is ready
		// again.
		se.Play(SoundMan.SOUND_KIND.SE, (AudioClip)Resources.Load("Sound/SE/OK", typeof(AudioClip)), 0, 1.0f, false);
		Assert.True(SourceOf(se).isPlaying);
		Frames(se, 6);
		float time = 0;
		Assert.True(se.IsPlayCheck("OK", ref time));
		Assert.InRange(time, 0.09f, 0.11f);
		Frames(se, 10);
		Assert.True(se.IsReady());

		se.Init(source);
		se.Play(SoundMan.SOUND_KIND.SE, (AudioClip)Resources.Load("Sound/SE/OK", typeof(AudioClip)), 0, 1.0f, false);
		// Pausing a sound effect makes it ready at once.
		se.Pause(true);
		Assert.True(se.IsReady());
		Assert.Null(Resources.Load("Sound/SE/NONE"));
	}

	[Fact]
	public void SoundObjectsCutOrCrossFadeFromOneKindToAnother()
	{
		GameObject source = new GameObject("Source");
		source.AddComponent<AudioSource>();
		SoundObject sound = new SoundObject();
		sound.Init(source);
		sound.Play(SoundMan.SOUND_KIND.SE, (AudioClip)Resources.Load("Sound/SE/OK", typeof(AudioClip)), 0, 1.0f, false);
		// A cut, then a fade from the other kind: each plays the new clip on the same object.
		Assert.True(sound.Fade2BGM((AudioClip)Resources.Load("Sound/BGM/Menu", typeof(AudioClip)), 0, 0.5f));
		// A zero fade time switches from SE to BGM, which plays at 0.5 after 30 frames.
		Frames(sound, 30);
		Assert.True(sound.IsSoundKind(SoundMan.SOUND_KIND.BGM) && SourceOf(sound).isPlaying);
		Assert.Equal(0.5f, SourceOf(sound).volume);
		// Each call changes the kind and clip name at once, as the asserts right after it show;
		// the one-second ENV fade reaches 0.5 after 60 frames.
		Assert.True(sound.Fade2ENV((AudioClip)Resources.Load("Sound/BGM/BGM00", typeof(AudioClip)), 0, 0.5f));
		Assert.True(sound.IsSoundKind(SoundMan.SOUND_KIND.ENV) && sound.IsSoundName("BGM00"));
		Assert.True(sound.Fade2BGM((AudioClip)Resources.Load("Sound/BGM/BGM01", typeof(AudioClip)), 1.0f, 0.5f));
		Assert.True(sound.IsSoundKind(SoundMan.SOUND_KIND.BGM) && sound.IsSoundName("BGM01"));
		Assert.True(sound.Fade2ENV((AudioClip)Resources.Load("Sound/BGM/Menu", typeof(AudioClip)), 1.0f, 0.5f));
		Frames(sound, 60);
		Assert.True(sound.IsSoundKind(SoundMan.SOUND_KIND.ENV) && SourceOf(sound).isPlaying);
		Assert.Equal(0.5f, SourceOf(sound).volume, 3);
	}
}
