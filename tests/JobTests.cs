/*
 * Runs the game's screens and helpers through the scene one test at a time. Lines feeds input
 * lines to the host, and Text and Obj read labels and objects back. The asserts check shared
 * static state such as GameManager's state and score, GUIMulutiSelect's player count and Data's
 * sound flags. Parallel runs are off because every test touches that state, and SceneTest's
 * constructor rebuilds the scene first.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;
using Xunit;

/// <summary>
/// One test a job of shared JOBS.md, driven through the example's scene and lines.
/// </summary>
public class JobTests : SceneTest
{
	[Fact]
	public void OptionsScreenTogglesEachSettingAndReleasesItsBackground()
	{
		// The SE button is pressed while the panel is still moving in, and SE is expected to stay
		// on.
		Lines("Option.Move", "SEButton");
		Assert.Equal("Stage", Host.StageMat.mainTexture.name);
		Assert.Equal("BGM SE Sleep", Text("Option/BGMText") + " " + Text("Option/SEText") + " " + Text("Option/SleepText"));
		Assert.True(Data.GetSEEnable());

		// In the OPTION state each button turns its setting off, hiding the on sprite and showing
		// the off one; with sleep off, the screen never sleeps.
		Lines("state OPTION", "SEButton", "BGMButton", "SleepButton");
		Assert.False(Data.GetSEEnable() || Data.GetBgmEnable() || Data.GetScreenLockEnable());
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
		foreach (string name in new[] { "SE", "BGM", "Sleep" })
		{
			Assert.False(Obj("Option/" + name + "ObjOn").renderer.enabled);
			Assert.True(Obj("Option/" + name + "ObjOff").renderer.enabled);
		}

		Lines("SEButton");
		Assert.True(Data.GetSEEnable());
		Assert.True(Obj("Option/SEObjOn").renderer.enabled);
		Assert.False(Obj("Option/SEObjOff").renderer.enabled);

		// Back releases the background texture to null and hides the panel.
		Lines("Option.Back");
		Assert.Null(Host.StageMat.mainTexture);
		Assert.False(Obj("Option").activeSelf);
	}

	[Fact]
	public void PlayerCountScreenShowsTheChosenSlotsAndGoesBack()
	{
		// PlayerOff2 picks three players because slots count from zero, so only Player0 to Player2
		// show their on objects.
		Lines("state STAGE_SELECT", "state MULTISELECT", "MultiSelect.Move", "PlayerOff2");
		Assert.Equal(3, GUIMulutiSelect.m_select_player_num);
		Assert.True(GUIMulutiSelect.m_multi_select_flag);
		for (int i = 0; i < 4; ++i)
		{
			Assert.Equal(i < 3, Obj("MultiSelect/Player" + i + "/PlayerOn").activeSelf);
		}
		Assert.Equal("PLAYER 1", Text("MultiSelect/Player0/PlayerOn/PlayerText"));
		Assert.Equal("PLAYER4", Text("MultiSelect/Player3/PlayerOff3/PlayerText"));

		// PlayerClose1 leaves one player and turns slot 1 back to its off object.
		Lines("PlayerClose1");
		Assert.Equal(1, GUIMulutiSelect.m_select_player_num);
		Assert.False(Obj("MultiSelect/Player1/PlayerOn").activeSelf);
		Assert.True(Obj("MultiSelect/Player1/PlayerOff1").activeSelf);

		Lines("MultiSelect.Back");
		Assert.Equal(STATE.STAGE_SELECT, GameManager.GetState());
		Assert.False(GUIMulutiSelect.m_multi_select_flag);
		Assert.False(Obj("MultiSelect").activeSelf);
	}

	[Fact]
	public void ResultsBoardFillsARowForEachPlayerAndDestroysThemOnClose()
	{
		// The players take turns: three strikes for player 1, a spare and two gutters for player 2.
		Lines("MultiSelect.Move", "PlayerOff1", "throw 10", "throw 7", "throw 3", "throw 10", "throw 0", "throw 0", "throw 10");
		// Player 1's strikes sum to 30, 50 and 60, each adding the next two balls thrown, and 60
		// carries on to frame 9; (60 + 40 zombie points) × 1.5 = 150. Player 2's spare takes the 0
		// after it, giving 10, and (10 + 120) × 1.0 = 130.
		Lines("zombie 0 40", "zombie 1 120", "MultiResult.Scale");
		Assert.Equal("W", Text("MultiResult/Player0/GameMainScore/Frame0/First"));
		Assert.Equal("30 50 60 60", Text("MultiResult/Player0/GameMainScore/Frame0/Sum") + " " + Text("MultiResult/Player0/GameMainScore/Frame1/Sum")
			+ " " + Text("MultiResult/Player0/GameMainScore/Frame2/Sum") + " " + Text("MultiResult/Player0/GameMainScore/Frame9/Sum"));
		Assert.Equal("7 M G P", Text("MultiResult/Player1/GameMainScore/Frame0/First") + " " + Text("MultiResult/Player1/GameMainScore/Frame0/Second")
			+ " " + Text("MultiResult/Player1/GameMainScore/Frame1/First") + " " + Text("MultiResult/Player1/GameMainScore/Frame1/Second"));
		Assert.Equal("PLAYER 2", Text("MultiResult/Player1/PlayerNumberBg/PlayerNumber"));
		Assert.Equal("60", Text("MultiResult/Player0/ScoreBg/BowlingScoreText/BowlingScore"));
		Assert.Equal("40", Text("MultiResult/Player0/ScoreBg/ZombiePointText/ZombiePoint"));
		Assert.Equal("x 1.5", Text("MultiResult/Player0/ScoreBg/ScoreBonusText/ScoreBonus"));
		Assert.Equal("150", Text("MultiResult/Player0/ScoreBg/TotalPointBg/SumZombiePointText/SumZombiePoint"));
		Assert.Equal("130", Text("MultiResult/Player1/ScoreBg/TotalPointBg/SumZombiePointText/SumZombiePoint"));
		// Two players give two rows and one separator line.
		Assert.Null(Obj("MultiResult/Player2"));
		Assert.True(Obj("MultiResult/Line0").activeSelf);
		Assert.False(Obj("MultiResult/Line1").activeSelf);

		Lines("MultiResult.Close");
		Assert.Null(Obj("MultiResult/Player0"));
		Assert.False(Obj("MultiResult").activeSelf);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void PauseMenuShowsTheScoreAndRetiresToTheSelectScreen(bool multi)
	{
		if (multi)
		{
			Lines("MultiSelect.Move", "PlayerOff0");
		}
		// The score panel is redrawn after each ball: 7, then the 3 as the spare mark M, summing
		// to 10.
		Lines("state GAME_MAIN", "throw 7", "Menu.PoseScore", "throw 3", "Menu.PoseScore", "Menu.PoseScoreSum", "state PAUSE_MENU", "Menu.Move");
		Assert.Equal("7 M 10", Text("Menu/PoseScore/Frame0/First") + " " + Text("Menu/PoseScore/Frame0/Second") + " " + Text("Menu/PoseScore/Frame0/Sum"));
		Assert.True(Obj("Menu").activeSelf);

		// No and Escape each return to PAUSE_MENU, and only Yes leaves the game.
		Lines("Menu.Scale", "RetireButton");
		Assert.Equal(STATE.RETIREDIALG, GameManager.GetState());
		Assert.Equal("Retire? YES NO", Text("Menu/RetireDialog/Text") + " " + Text("Menu/RetireDialog/Yes/YesText") + " " + Text("Menu/RetireDialog/No/NoText"));
		Lines("No");
		Assert.Equal(STATE.PAUSE_MENU, GameManager.GetState());
		Lines("RetireButton", "Escape");
		Assert.Equal(STATE.PAUSE_MENU, GameManager.GetState());

		Lines("RetireButton", "Yes");
		// Multi play retires to STAGE_SELECT with StageStartFlag, and single play to GAME_SELECT
		// with RetireFlag. Either way the ball waits hidden, the camera stops, the score resets to
		// -1 and the Menu music plays.
		Assert.Equal(multi ? STATE.STAGE_SELECT : STATE.GAME_SELECT, GameManager.GetState());
		Assert.Equal(!multi, GUIStageSelect.RetireFlag);
		Assert.Equal(multi, GUIStageSelect.StageStartFlag);
		Assert.True(GUIStageSelect.NextStateFlag);
		Assert.Equal(BALL_STATE.WAIT, GameManager.Instance.BallCtrl.m_State);
		Assert.False(Obj("GameManager/Ball").activeSelf);
		Assert.False(GameManager.Instance.MainCamera.enabled);
		Assert.False(Obj("Menu").activeSelf);
		Assert.Equal(-1, GameManager.GetScoreFrame()[0]);
		Assert.NotNull(Playing("Menu"));
		Assert.True(TweenMover.getMoveCounter());
	}

	[Fact]
	public void NewStageDialogClosesOnItsButtonOrEscapeAndRestoresTheState()
	{
		// The one dialog object is reopened from RESULT for each close key, and its close flag
		// must reset on each opening.
		GUINewStageDialog dialog = Host.Find("NewStageDialog").GetComponent<GUINewStageDialog>();
		foreach (string key in new[] { "DialogButton", "Escape" })
		{
			Lines("state RESULT", "state NEWSTAGEDIALOG", "NewStageDialog.Scale");
			Assert.True(dialog.gameObject.activeSelf);
			Assert.False(dialog.m_closefinishflag);
			Lines(key);
			Assert.Equal(STATE.RESULT, GameManager.GetState());
			Assert.True(dialog.m_closefinishflag);
			Assert.False(dialog.gameObject.activeSelf);
		}
	}

	/// <summary>
	/// WentBack is reached only by the name the test puts in m_MethodToInvoke_FinishBack, so
	/// renaming it breaks the callback.
	/// </summary>
	public class Receiver : MonoBehaviour
	{
		public TweenMover m_Panel;

		void WentBack(TweenMover panel)
		{
			m_Panel = panel;
		}
	}

	[Fact]
	public void PanelTweensIgnorePressesWhileRunningAndReportGoingBack()
	{
		GUIMulutiSelect select = Host.Find("MultiSelect").GetComponent<GUIMulutiSelect>();
		Receiver receiver = Host.Find("GUIManager").AddComponent<Receiver>();
		select.m_CallBackClass_FinishBack = receiver.gameObject;
		select.m_MethodToInvoke_FinishBack = "WentBack";
		select.Move();
		Engine.Frame("PlayerOff3");
		// getMoveCounter stays false while the panel's tween runs.
		Assert.False(TweenMover.getMoveCounter());
		Lines("PlayerOff3");
		Assert.Equal(0, GUIMulutiSelect.m_select_player_num);
		Assert.Equal(0f, select.transform.localPosition.x);

		Lines("PlayerOff3");
		Assert.Equal(4, GUIMulutiSelect.m_select_player_num);
		// Next slides the panel to x = -1000 and Back slides it to x = 1000; when Back finishes,
		// the panel is passed to WentBack.
		select.Next(0.4f);
		Lines("");
		Assert.Equal(-1000f, select.transform.localPosition.x);

		select.Back();
		Lines("");
		Assert.Same(select, receiver.m_Panel);
		Assert.Equal(1000f, select.transform.localPosition.x);
		Assert.True(TweenMover.getMoveCounter());
	}

	[Fact]
	public void SoundManagerPlaysBgmByNumberAndResumesItOnceUnmuted()
	{
		Lines("SoundManager.PlayBGM 1");
		Assert.NotNull(Playing("BGM01"));

		// SetBgmEnable(1) mutes the music, so BGM00 does not start until SetBgmEnable(0) and the
		// next line; a number with no clip gives null.
		Data.SetBgmEnable(1);
		Lines("SoundManager.StopBGM", "SoundManager.PlayBGM 0");
		Assert.Null(Playing("BGM01"));
		Assert.Null(Playing("BGM00"));

		Data.SetBgmEnable(0);
		Lines("");
		Assert.NotNull(Playing("BGM00"));
		Assert.Null(Host.Find("SoundManager").GetComponent<SoundManager>().GetBgm(99));
	}

	[Fact]
	public void SoundManFadesInStopsAndCrossFadesBgm()
	{
		// A one-second fade toward 0.6 is part way, between 0.25 and 0.35, after 31 frames, and
		// complete after the next line.
		SoundMan.PlayBGM("Menu", 1.0f, 0.6f);
		for (int i = 0; i < 31; ++i)
		{
			Engine.Frame();
		}
		AudioSource bgm = Playing("Menu");
		Assert.InRange(bgm.volume, 0.25f, 0.35f);
		Lines("");
		Assert.Equal(0.6f, bgm.volume, 3);

		// The cross fade to BGM00 reuses the same AudioSource at the new 0.4 volume.
		SoundMan.PlayBGM("BGM00", 0.5f, 0.4f);
		Lines("", "");
		Assert.Same(bgm, Playing("BGM00"));
		Assert.Equal(0.4f, bgm.volume, 3);

		// Unity's bool conversion reads false once the stop fade has destroyed the object, and
		// ResumeBGM then plays BGM00 again.
		SoundMan.StopBGM(0.5f);
		Lines("");
		Assert.False(bgm.gameObject);
		SoundMan.ResumeBGM();
		Assert.NotNull(Playing("BGM00"));
	}

	[Fact]
	public void UISoundPlaysOnceAndIsGoneAtOnceWhenSeIsOff()
	{
		// The click plays on an object named OK that is destroyed after the next line; with SE
		// off, no cancel object remains.
		GameManager.Instance.onClickSound();
		Engine.Frame();
		GameObject click = Host.Find("OK");
		Assert.True(click.GetComponent<AudioSource>().isPlaying);
		Lines("");
		Assert.False(click);

		Data.SetSEEnable(1);
		GameManager.Instance.onCancelSound();
		Engine.Frame();
		Assert.Null(Host.Find("CANSEL"));
	}

	[Fact]
	public void UtilitiesPickWeighScaleLogAndMakeImages()
	{
		// An empty list gives -1. With weights 1 and 3, index 0 should win about 1000 of 4000
		// draws, and a zero weight never wins.
		Assert.Equal(-1, Util.dice(new int[0]));
		int[] hits = new int[2];
		for (int i = 0; i < 4000; ++i)
		{
			hits[Util.dice(new[] { 1, 3 })]++;
			Assert.Equal(1, Util.dice(new[] { 0, 5 }));
		}
		Assert.InRange(hits[0], 850, 1150);

		// fixRate is 320 / 480 ≈ 0.667 for the narrower screen and 1 at 960 by 640; a 1/30 s frame
		// counts as 2.
		Screen.SetResolution(320, 480, true);
		Assert.Equal(320f / 480, Util.fixRate(), 3);
		Screen.SetResolution(960, 640, true);
		Assert.Equal(1f, Util.fixRate());
		Assert.Equal(2f, Util.GetFrameRate(1f / 30), 3);
		// The Japanese culture drops the en_ prefix, so the Japanese Retire string comes back; the
		// next test's constructor sets English again.
		Assert.Equal("en_", Util.language());
		CultureInfo.CurrentCulture = new CultureInfo("ja-JP");
		Assert.Equal(string.Empty, Util.language());
		Assert.Equal("リタイアしますか？", GameStrings.GetString("Retire"));

		// Only the line written while logging is on reaches the file, in UTF-16.
		Property.logfile = Path.GetTempFileName();
		Util.logger("off");
		Property.logging = true;
		Util.logger("一行");
		Property.logging = false;
		Assert.Equal("一行" + Environment.NewLine, File.ReadAllText(Property.logfile, Encoding.Unicode));
		File.Delete(Property.logfile);

		// Log prints only without the release flag, and sendFB writes nothing to the console. The
		// flags and the console are restored before the assert, so a failure cannot leave them
		// changed.
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		Util.Log("debug");
		Property.release = true;
		Util.Log("release");
		Property.release = false;
		Property.analytics = true;
		Util.sendFB(1);
		Property.analytics = false;
		Console.SetOut(console);
		Assert.Equal("debug" + Environment.NewLine, log.ToString());

		// The image sits at z = 5 with inset x of 10000 and zero scale.
		GameObject image = Util.getImage(5, "UI/Stage");
		Assert.NotNull(image.guiTexture.texture);
		Assert.Equal(10000f, image.guiTexture.pixelInset.x);
		Assert.Equal(5f, image.transform.position.z);
		Assert.Equal(0f, image.transform.localScale.x);
	}

	[Fact]
	public void AnimationEventsPlayTheSpriteAndEmitTheEffect()
	{
		Lines("Player.PlaySpriteAnim walk", "Effect.ShowEffect");
		Assert.Equal("walk", Host.Find("Player").GetComponent<exSpriteAnimation>().playing);
		Assert.Equal(1, Host.Find("Effect").GetComponent<ParticleEmitter>().particleCount);
	}
}
