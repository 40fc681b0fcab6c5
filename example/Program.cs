// The host's part, and no more: builds the scenes that it visits with the scripts' own components,
// feeds input and runs frames on the stand-in engine, printing what happens.
using System;
using UnityEngine;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

static class Program {
	/// <summary>
	/// These fields keep the last seen scene and score and the three flags across every Run call,
	/// so each change is printed once for the whole program.
	/// </summary>
	static string scene = "";
	static int score;
	static bool swapped, won, awarded;

	/// <summary>
	/// Every object gets a Renderer, an Animation and an AudioSource, so a script that reaches for
	/// renderer, animation or audio on it finds one. With prefab set, the object stays outside the
	/// scene, and only its copies made by Instantiate enter it.
	/// </summary>
	static GameObject Make(string name, float x = 0, float y = 0, bool collider = false, bool prefab = false) {
		GameObject go = prefab ? Engine.Prefab(name) : new GameObject(name);
		go.transform.position = new Vector3(x, y, 0);
		go.AddComponent<Renderer>();
		go.AddComponent<Animation>();
		go.AddComponent<AudioSource>();
		if (collider) {
			go.AddComponent<Collider>();
		}
		return go;
	}
	/// <summary>
	/// Camera.main looks for the MainCamera tag. An orthographicSize of 5 spans 10 world units over
	/// the screen height, which is the scale that Tap assumes.
	/// </summary>
	static void Camera(string name, bool main) {
		GameObject go = new GameObject(name);
		go.tag = main ? "MainCamera" : "Untagged";
		go.transform.position = new Vector3(0, 0, -10);
		go.AddComponent<Camera>().orthographicSize = 5;
	}

	static void SpringLevels() {
		Camera("Main Camera", true);
		// Behaviours added here are only queued, and their Awake and Start run in the next
		// Engine.Step, so the fields set on the following lines are in place by then.
		levelSelector selector = Make("levelSelector").AddComponent<levelSelector>();
		selector.popupLoading = Make("popupLoading");
		selector.fade = Make("fade");
		selector.musicprefab = Make("ThemeMusic", prefab: true);
		selector.musicprefab.AddComponent<ThemeMusic>();
		Make("1", -2, 1, collider: true);
	}

	static void Level() {
		Camera("Main Camera", true);
		Camera("GUICamera", false);
		GameObject music = Make("BMusic", prefab: true);
		music.AddComponent<GameMusic>();
		gameController game = Make("gameController").AddComponent<gameController>();
		game.birdWin = 1;
		game.prevLevel = "SpringLevels";
		game.popupLoading = Make("popupLoading");
		game.highScorePopup = Make("popupHigh");
		game.winnerPopup = Make("popupWinner");
		game.pausePopup = Make("pausePopup");
		game.award = Make("award");
		game.awardParticle = Make("awardParticle", prefab: true);
		game.gamemusicprefab = music;
		game.restartMax = new Rect(720, 10, 64, 64);
		MoveScreen move = Make("MoveScreen").AddComponent<MoveScreen>();
		move.targetItem = Make("target");
		move.sound_disable = Make("sound_disable");
		move.award = game.award;
		move.popupLoading = game.popupLoading;
		move.popupWinner = game.winnerPopup;
		move.popupHigh = game.highScorePopup;
		move.pausePopup = game.pausePopup;
		move.gameMusic = music;
		move.dynamicMesh1 = Make("dynamicMesh1", prefab: true);
		move.CameraXlimit = move.CameraYlimit = 10;
		move.CameraMinusXlimit = move.CameraMinusYlimit = -10;
		// Trace: the Bird's unit box spans y 0.5 to 1.5 and this trigger's spans -4.5 to -3.5, so
		// at the -6 per second that Main gives the Bird, the two first overlap after about 4 / 6 ≈
		// 0.67 s.
		finish zone = Make("finishBird", 0, -4, collider: true).AddComponent<finish>();
		zone.collider.isTrigger = true;
		zone.flame = Make("flame", prefab: true);
		zone.losePopup = Make("losePopup");
		Make("delete", 0, 0, collider: true);
		picpocScript bird = Make("Bird", 0, 1, collider: true).AddComponent<picpocScript>();
		// Without a Rigidbody the Bird would not be moved by its velocity, and it would take no
		// part in trigger or collision checks between colliders that have no body.
		bird.gameObject.AddComponent<Rigidbody>();
		bird.magnituda = 5;
		bird.eye = Make("eye");
		bird.eyeAnims = new[] { "blink" };
		bird.scoreParticle = new[] { Make("score10000", prefab: true), Make("score5000", prefab: true), Make("score3000", prefab: true) };
		Make("next", 3, -2, collider: true);
	}

	// Steps frames for that long, printing each change as it happens.
	static void Run(float seconds) {
		for (float t = 0; t < seconds; t += 1 / 60f) {
			Engine.Step();
			if (Application.loadedLevelName != scene) {
				scene = Application.loadedLevelName;
				Console.WriteLine("scene loaded: " + scene);
			}
			// Instantiate names each copy after its original plus "(Clone)", so this finds the
			// copy of the dynamicMesh1 prefab.
			if (!swapped && GameObject.Find("dynamicMesh1(Clone)")) {
				swapped = true;
				Console.WriteLine("the \"delete\" block is swapped for its debris");
			}
			if (gameController.score != score) {
				score = gameController.score;
				Console.WriteLine("score: " + score);
			}
			if (!won && gameController.winningMode) {
				won = true;
				Console.WriteLine("the level is won");
			}
			if (!awarded && MoveScreen.awardLock) {
				awarded = true;
				Console.WriteLine("the award is shown; \"next\" is open");
			}
		}
	}
	static void Tap(string name) {
		Vector3 at = GameObject.Find(name).transform.position;
		// This maps world to screen, the inverse of Camera.ScreenPointToRay for a camera at x and
		// y 0. On an 800 by 480 screen, "1" at (-2, 1) gives (400 - 96, 240 + 48) = (304, 288).
		Vector2 screen = new Vector2(Screen.width / 2f + at.x * Screen.height / 10f, Screen.height / 2f + at.y * Screen.height / 10f);
		Console.WriteLine("tap \"" + name + "\"");
		// Input.EndFrame clears the touches after every step, so Began and Ended each last exactly
		// one frame.
		Input.SetTouches(new Touch { phase = TouchPhase.Began, position = screen });
		Run(1 / 60f);
		Input.SetTouches(new Touch { phase = TouchPhase.Ended, position = screen });
		Run(1 / 60f);
	}

	static void Main() {
		// Build order fixes the indices for Application.LoadLevel(int): SpringLevels is 0, "1" is
		// 1 and "2" is 2. Both level scenes share one builder.
		Engine.AddScene("SpringLevels", SpringLevels);
		Engine.AddScene("1", Level);
		Engine.AddScene("2", Level);
		Engine.Open("SpringLevels");
		Run(0.5f);
		Tap("1");
		Run(1.5f);
		Tap("delete");
		Console.WriteLine("the Bird falls");
		// Physics here has no gravity, so the fall is started by setting the velocity directly.
		GameObject.Find("Bird").rigidbody.velocity = new Vector3(0, -6, 0);
		Run(4);
		Tap("next");
		Run(1.5f);
		Console.WriteLine("saved: best of level 1 " + PlayerPrefs.GetInt("level1score") + ", allscore " + PlayerPrefs.GetInt("allscore") + ", level " + PlayerPrefs.GetInt("level"));
	}
}
