/*
 * Builds a level scene by hand and checks what gameController and MoveScreen do together: the
 * start-up state and HUD, the pause menu and its ad, winning and its popups, the buttons that save
 * progress and change scene, panning and zoom, and the final cutscene. Each test opens the level
 * through Level, which wires the same popup and button objects into both scripts. It then feeds
 * keys, clicks, taps and elapsed time, and reads the results from the scripts' statics, saved
 * prefs, played clips and the loaded scene name. Statics such as birdCount or awardLock are set
 * directly to reach a state quickly.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

// A level scene, with gameController and MoveScreen as a level joins them.
public class LevelTests : EngineTest {
	/// <summary>
	/// Assigned inside the build action, so these point at the newest copies after a reload; tests
	/// keep the earlier reference to prove that a reload happened.
	/// </summary>
	gameController game;
	MoveScreen move;
	/// <summary>
	/// A GUI rect in screen pixels counted from the top, handed to gameController as restartMax;
	/// ClickPause turns it into a mouse position counted from the bottom.
	/// </summary>
	static readonly Rect PauseButton = new Rect(700, 10, 80, 60);

	/// <summary>
	/// The scene name is the level number, from which the tests expect the saved score key
	/// (level7score for 7) and the next scene (8 after 7, a season-end scene after 20, 40 and 60).
	/// </summary>
	void Level(string name, int birdWin = 1) {
		Open(name, () => {
			MainCamera();
			game = Add<gameController>(Thing("gameController"));
			game.birdWin = birdWin;
			game.prevLevel = "SpringLevels";
			game.popupLoading = Thing("popupLoading");
			game.highScorePopup = Thing("popupHigh");
			game.winnerPopup = Thing("popupWinner");
			game.pausePopup = Thing("pausePopup");
			game.helpPopup = Thing("helpPopup");
			game.adPopup = Thing("adPopup");
			game.award = Thing("award");
			game.awardParticle = Prefab("awardParticle");
			game.finishParticle = Prefab("finishParticle");
			game.environment = Thing("environment");
			game.environment1 = Thing("environment1");
			game.restartMax = PauseButton;
			GameObject music = Prefab("BMusic");
			Add<GameMusic>(music);
			game.gamemusicprefab = music;
			move = Add<MoveScreen>(Thing("MoveScreen"));
			move.targetItem = Thing("target");
			move.sound_disable = Thing("sound_disable");
			move.gameMusic = music;
			move.prevLevel = "SpringLevels";
			// MoveScreen gets the same popup objects by field name; if a field is renamed,
			// GetField gives null and this line throws.
			foreach (string popup in new[] { "award", "popupLoading", "popupWinner", "popupHigh", "pausePopup", "helpPopup", "adPopup" }) {
				typeof(MoveScreen).GetField(popup).SetValue(move, GameObject.Find(popup));
			}
			move.ratePopup = Thing("ratePopup");
			move.tutorial = Thing("tutorialPopup");
			move.finalCamera = Thing("finalCamera").transform;
			move.finalCutscene = Thing("finalCutscene").transform;
			move.lastMusic = Thing("lastMusic");
			move.dynamicMesh1 = Prefab("dynamicMesh1");
			move.staticMeshDist = Prefab("staticMeshDist");
			move.fruitBreak = new AudioClip("fruitBreak");
			move.moveEnabled = true;
			// Wide limits keep the camera clamp out of the way unless a test narrows one, as
			// ControlsPanTheViewAndClearBlocks does with CameraMinusXlimit.
			move.CameraXlimit = move.CameraYlimit = 100;
			move.CameraMinusXlimit = move.CameraMinusYlimit = -100;
			// Thirteen buttons in a row at y = -3, from x = -3 to 9 one unit apart, so each tap
			// lands on only its own collider.
			int x = -3;
			foreach (string button in new[] { "next", "restart", "rate", "close", "restart1", "sound", "quit", "delete", "staticdelete", "banana", "zanjir", "help", "tutorial" }) {
				Button(button, x++, -3);
			}
		});
	}
	void ClickPause() {
		// The mouse y counts from the bottom and the rect's y from the top, so this is 5 pixels
		// inside the top-left corner: (705, Screen.height - 15).
		Input.mousePosition = new Vector3(PauseButton.x + 5, Screen.height - PauseButton.y - 5, 0);
		Input.Click(0);
		Engine.Step();
	}

	[Fact]
	public void LevelStartsAndTheHudPausesAndLeaves() {
		Scenes("SpringLevels");
		// With these prefs the level is expected to start at full volume, with both environment
		// objects removed and the stored 500 drawn next to the live score of 0.
		Prefs(("sound", 0), ("lod", 1), ("level7score", 500), ("language", 1));
		Level("7");
		Assert.Equal(1f, AudioListener.volume);
		Assert.Equal(1, gameController.birdCount);
		Assert.True(Gone(GameObject.Find("environment")) && Gone(GameObject.Find("environment1")));
		var texts = GUI.drawn.Select(d => d.text).ToList();
		Assert.Contains("0", texts);
		Assert.Contains("yuqori hisob:", texts);
		Assert.Contains("500", texts);
		GameObject music = Clone("BMusic");
		gameController first = game;
		// R held for one frame, then 0.1 s, is expected to reload the level: a new gameController,
		// while the music clone of the first load stays the same object and keeps playing.
		Input.Hold(KeyCode.R);
		Engine.Step();
		Input.Release(KeyCode.R);
		Engine.Run(0.1f);
		Assert.NotSame(first, game);
		Assert.Same(music, Clone("BMusic"));
		Assert.True(music.audio.isPlaying);
		// Renaming the kept clone shows that the reload created no second BMusic(Clone).
		music.name = "first";
		Assert.Null(Clone("BMusic"));
		game.helpPopup = null;
		ClickPause();
		Assert.True(gameController.pausemode);
		Assert.Equal("pauseMenuIn", LastPlayed(GameObject.Find("pausePopup")));
		Assert.Equal("PauseAdsPopup", LastPlayed(GameObject.Find("adPopup")));
		// The first Escape closes the pause menu; the second, with no menu open, starts the
		// loading popup and loads prevLevel one second later.
		Press(KeyCode.Escape);
		Assert.False(gameController.pausemode);
		Assert.Equal("pauseMenuOut", LastPlayed(GameObject.Find("pausePopup")));
		Press(KeyCode.Escape);
		Assert.Equal("popupLoadingIn", LastPlayed(GameObject.Find("popupLoading")));
		Engine.Run(1);
		Assert.Equal("SpringLevels", Application.loadedLevelName);
	}

	[Fact]
	public void PauseAdShowsOnlyWhileThePauseMenuStaysOpen() {
		Level("7");
		// One ad is expected after three seconds with the menu open; the menu reopened and then
		// shut with close before that delay must not add a second.
		ClickPause();
		Engine.Run(3);
		Assert.Equal(1, AdBuddizBinding.adsShown);
		ClickPause();
		Tap("close");
		Engine.Run(3);
		Assert.False(gameController.pausemode);
		Assert.Equal(1, AdBuddizBinding.adsShown);
	}

	[Fact]
	public void WinShowsThePopupsTheAwardAndUnlocksNext() {
		// Only level 6 has a stored score. Both wins are expected to run on the same timing:
		// winningMode 1.1 s after birdCount drops by one, the award clip 1.2 s later, and its
		// particle only after another 0.2 s.
		Prefs(("level6score", 1));
		foreach (string scene in new[] { "5", "6" }) {
			Level(scene);
			gameController.birdCount--;
			Engine.Run(1.1f);
			Assert.True(gameController.winningMode);
			Engine.Run(1.2f);
			Assert.Equal("awardIn", LastPlayed(GameObject.Find("award")));
			Assert.Null(Clone("awardParticle"));
			Engine.Run(0.2f);
			Assert.NotNull(Clone("awardParticle"));
			Assert.True(MoveScreen.awardLock);
		}
		// These finds reach the scene opened last, level 6, whose stored score is expected to
		// bring the high-score popup in beside the winner popup; the mission counter is expected
		// to total 1 over both wins.
		Assert.Equal(new[] { "highScore_in" }, GameObject.Find("popupHigh").animation.played);
		Assert.Equal(new[] { "winnerPopup_in" }, GameObject.Find("popupWinner").animation.played);
		Assert.Equal(1, GiftizBinding.missionsCompleted);
	}

	[Fact]
	public void FirstWinShowsTheWinnerPopupAlone() {
		// With no stored score for level 5, a win is expected to play the winner popup's solo clip
		// and leave the high-score popup untouched.
		Level("5");
		gameController.birdCount--;
		Engine.Run(1.1f);
		Assert.Equal(new[] { "winnerPopup_inself" }, GameObject.Find("popupWinner").animation.played);
		Assert.Empty(GameObject.Find("popupHigh").animation.played);
	}

	[Fact]
	public void ControlsPanTheViewAndClearBlocks() {
		Level("7");
		GameObject target = move.targetItem;
		Input.Hold(KeyCode.UpArrow);
		Engine.Run(1);
		// Holding Up is expected to move the target about five units a second; the second second,
		// in aim mode, must leave it where it was.
		Assert.InRange(target.transform.position.y, 4.9f, 5.1f);
		gameController.aimmode = true;
		Engine.Run(1);
		Input.Release(KeyCode.UpArrow);
		Assert.InRange(target.transform.position.y, 4.9f, 5.1f);
		gameController.aimmode = false;
		GameObject delete = GameObject.Find("delete");
		// In winningMode a tap on a delete block is expected to do nothing; otherwise the block
		// goes and a dynamicMesh1 clone appears at its x.
		gameController.winningMode = true;
		Tap(delete);
		Assert.False(Gone(delete));
		gameController.winningMode = false;
		Tap(delete);
		Assert.True(Gone(delete));
		Assert.Equal(delete.transform.position.x, Clone("dynamicMesh1").transform.position.x);
		Tap("staticdelete");
		Assert.Null(GameObject.Find("staticdelete"));
		Assert.NotNull(Clone("staticMeshDist"));
		Tap("banana");
		Assert.Null(GameObject.Find("banana"));
		Assert.Equal("fruitBreak", move.audio.oneShots.Single().name);
		Tap("zanjir");
		Assert.Null(GameObject.Find("zanjir"));
		Tap("help");
		Assert.Equal("winnerPopup_in", LastPlayed(move.tutorial));
		Tap("tutorial");
		Assert.Equal("winnerPopup_out", LastPlayed(move.tutorial));
		// With the lower x limit at -3, each 4-pixel drag to the right is expected to move the
		// target 2 units left: 0 to -2, then -4, clamped to -3.
		move.CameraMinusXlimit = -3;
		Input.SetTouches(new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(4, 0) });
		Engine.Step();
		Assert.Equal(-2, target.transform.position.x, 3);
		Input.SetTouches(new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(4, 0) });
		Engine.Step();
		Assert.Equal(-3, target.transform.position.x, 3);
	}

	[Fact]
	public void NextSavesTheGainAndUnlocksTheNextLevel() {
		Scenes("8");
		Prefs(("level7score", 120));
		Level("7");
		// next is expected to act only with awardLock set. The gain, 150 - 120 = 30, is expected
		// in allscore at once, while the best score, the unlock of level 8 and the load wait one
		// second.
		MoveScreen.awardLock = true;
		gameController.score = 150;
		Tap("next");
		Assert.Equal(30, PlayerPrefs.GetInt("allscore"));
		Engine.Run(1);
		Assert.Equal(150, PlayerPrefs.GetInt("level7score"));
		Assert.Equal(8, PlayerPrefs.GetInt("level"));
		Assert.Equal("8", Application.loadedLevelName);
		Assert.Equal(1, AdBuddizBinding.adsShown);
	}

	[Fact]
	public void SeasonEndsLoadTheirScenesAndLevel80StartsTheFinalCutscene() {
		Scenes("FirstSeasonCompleted", "SecondSeasonCompleted", "ThirdSeasonCompleted");
		// Levels 20, 40 and 60 are expected to lead to their season-end scenes, with the level
		// pref still rising to 61 after 60. Level 80 is expected to stay loaded, start the
		// cutscene and its camera clip and save 81, with no ad shown throughout.
		foreach (var (scene, next) in new[] { ("20", "FirstSeasonCompleted"), ("40", "SecondSeasonCompleted"), ("60", "ThirdSeasonCompleted") }) {
			Level(scene);
			MoveScreen.awardLock = true;
			Tap("next");
			Engine.Run(1);
			Assert.Equal(next, Application.loadedLevelName);
		}
		Assert.Equal(61, PlayerPrefs.GetInt("level"));
		Level("80");
		MoveScreen.awardLock = true;
		Tap("next");
		Engine.Run(1);
		Assert.True(FinalCutsceneScript.completed);
		Assert.Equal("FinalCutsceneCamera", LastPlayed(move.finalCamera.gameObject));
		Assert.Equal("80", Application.loadedLevelName);
		Assert.Equal(81, PlayerPrefs.GetInt("level"));
		Assert.Equal(0, AdBuddizBinding.adsShown);
	}

	[Fact]
	public void RestartSavesAndReloadsRateOpensTheStoreNothingWithoutAwardLock() {
		Scenes("8");
		Level("7");
		gameController.score = 100;
		MoveScreen first = move;
		// Without awardLock, next is expected to leave both the scene and the MoveScreen in place;
		// restart is then expected to save the score and unlock 8 anyway, and to reload at once.
		Tap("next");
		Engine.Run(1);
		Assert.Equal("7", Application.loadedLevelName);
		Assert.Same(first, move);
		Tap("restart");
		Assert.Equal(100, PlayerPrefs.GetInt("level7score"));
		Assert.Equal(8, PlayerPrefs.GetInt("level"));
		Assert.NotSame(first, move);
		Engine.Step();
		MoveScreen.awardLock = true;
		// rate is expected to save gameIsRated and open the store page; because awardLock is set,
		// it also loads level 8 after one second.
		Tap("rate");
		Assert.Equal(1, PlayerPrefs.GetInt("gameIsRated"));
		Assert.Equal("market://details?id=com.melnovex.picpoc", Application.openedURLs.Single());
		Engine.Run(1);
		Assert.Equal("8", Application.loadedLevelName);
	}

	[Fact]
	public void PauseMenuClosesRestartsTogglesSoundAndQuits() {
		Scenes("SpringLevels");
		Level("7");
		gameController.score = 100;
		ClickPause();
		Tap("close");
		Assert.False(gameController.pausemode || gameController.pauseAdView);
		Assert.Equal("pauseMenuOut", LastPlayed(GameObject.Find("pausePopup")));
		MoveScreen first = move;
		// Unlike restart, restart1 is expected to reload without saving the score, so level7score
		// stays 0.
		Tap("restart1");
		Assert.NotSame(first, move);
		Assert.Equal(0, PlayerPrefs.GetInt("level7score"));
		Engine.Step();
		// A sound pref of 1 means muted: the music clone is expected to go, with the volume
		// reaching 0 within half a second; a second tap restores both.
		Tap("sound");
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
		Engine.Run(0.5f);
		Assert.Null(Clone("BMusic"));
		Assert.Equal(0, AudioListener.volume);
		Tap("sound");
		Assert.Equal(0, PlayerPrefs.GetInt("sound"));
		Assert.NotNull(Clone("BMusic"));
		Engine.Run(0.5f);
		Assert.Equal(1, AudioListener.volume);
		// quit is expected to return to prevLevel after one second even without an ad popup.
		move.adPopup = null;
		Tap("quit");
		Engine.Run(1);
		Assert.Equal("SpringLevels", Application.loadedLevelName);
	}

	[Fact]
	public void ZoomEasesInAndOutAndPauseCancelsIt() {
		Level("7");
		GameObject gui = new GameObject("GUICamera");
		// Zooming out is expected to ease the main camera back toward this camera, so its y ends
		// near 2.
		gui.transform.position = new Vector3(1, 2, -10);
		ZoomController zoom = Add<ZoomController>(Thing("zoom"));
		zoom.GUICamera = gui.AddComponent<Camera>();
		zoom.helpPopup = GameObject.Find("helpPopup");
		zoom.AimPosition = new Vector3(5, 5, 0);
		Engine.Step();
		Camera camera = Camera.main;
		Press(KeyCode.Z);
		Assert.True(ZoomController.aim);
		Assert.Equal("help_out", LastPlayed(zoom.helpPopup));
		// A second Z right after the first is expected not to cancel aim; after a second of easing
		// toward AimPosition (5, 5), the third Z is.
		Press(KeyCode.Z);
		Assert.True(ZoomController.aim);
		Engine.Run(1);
		Assert.True(gameController.aimmode);
		Assert.InRange(camera.orthographicSize, 6, 7);
		Assert.InRange(camera.transform.position.x, 4, 5);
		Press(KeyCode.Z);
		Assert.False(ZoomController.aim);
		Engine.Run(2);
		Assert.InRange(camera.orthographicSize, 4.3f, 4.4f);
		Assert.InRange(camera.transform.position.y, 2, 2.1f);
		Engine.Run(1);
		Touch moving = new Touch { phase = TouchPhase.Moved };
		// Two moving touches are expected to switch aim on; two canceled touches, a second later,
		// to clear aimNonDelete.
		Input.SetTouches(moving, moving);
		Engine.Step();
		Assert.True(ZoomController.aim);
		Touch canceled = new Touch { phase = TouchPhase.Canceled };
		Input.SetTouches(canceled, canceled);
		Engine.Run(1);
		Assert.False(ZoomController.aimNonDelete);
		// Pausing is expected to drop both aim flags, and Z must work again once the pause ends.
		gameController.pausemode = true;
		Engine.Step();
		Assert.False(ZoomController.aim || gameController.aimmode);
		gameController.pausemode = false;
		Press(KeyCode.Z);
		Assert.True(ZoomController.aim);
	}

	[Fact]
	public void FinalCutscenePlaysItsParticlesAndReturnsToIntro() {
		Scenes("Intro");
		Level("80");
		FinalCutsceneScript final = Add<FinalCutsceneScript>(Thing("final"));
		final.heartParticle = Prefab("heart").transform;
		final.finishParticle = Prefab("finish").transform;
		// Spots lie at x = 1 to 5. With heartTime 2 and finishParticleTime 4, four hearts are
		// expected by 2.1 s and the finish particle at the last spot, x = 5, by 4.1 s.
		final.particleTransforms = new[] { 1, 2, 3, 4, 5 }.Select(i => Thing("spot" + i, i).transform).ToArray();
		final.heartTime = 2;
		final.finishParticleTime = 4;
		final.disable1 = move;
		final.bgTheme = Thing("bgTheme").transform;
		FinalCutsceneScript.completed = true;
		Engine.Run(2.1f);
		Assert.False(move.enabled);
		Assert.True(Gone(GameObject.Find("bgTheme")));
		Assert.Empty(GUI.drawn);
		int hearts = 0;
		// Each counted clone is renamed so the next Clone call finds a different one; the loop
		// stops when none is left.
		for (GameObject heart = Clone("heart"); heart; heart = Clone("heart"), hearts++) {
			heart.name = "counted";
		}
		Assert.Equal(4, hearts);
		Assert.Null(Clone("finish"));
		Engine.Run(2);
		Assert.Equal(5, Clone("finish").transform.position.x);
		// The cutscene is expected to last past 20.9 s in total and to have returned to Intro by
		// 21.1 s.
		Engine.Run(16.8f);
		Assert.True(FinalCutsceneScript.completed);
		Engine.Run(0.2f);
		Assert.False(FinalCutsceneScript.completed);
		Assert.Equal("Intro", Application.loadedLevelName);
	}
}
