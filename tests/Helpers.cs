using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Shared set-up: a fresh engine, fresh script statics and a PlayerPrefs folder of its own for each
// test, and the host's part (objects as a scene would give them, taps).
public abstract class EngineTest {
	protected EngineTest() {
		Engine.Reset();
		foreach (Type t in typeof(gameController).Assembly.GetTypes()) {
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)) {
				if (!f.IsLiteral && !f.IsInitOnly) {
					f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
				}
			}
		}
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid());
	}

	protected static void Prefs(params (string key, int value)[] values) {
		foreach (var (key, value) in values) {
			PlayerPrefs.SetInt(key, value);
		}
	}
	protected static void Scenes(params string[] names) {
		foreach (string name in names) {
			Engine.AddScene(name, null);
		}
	}
	// Opens a scene whose objects the test builds, and runs the first frame (Awake, Start).
	protected static void Open(string name, Action build) {
		Engine.AddScene(name, build);
		Engine.Open(name);
		Engine.Step();
	}
	protected static Camera MainCamera() {
		GameObject go = new GameObject("Main Camera");
		go.tag = "MainCamera";
		go.transform.position = new Vector3(0, 0, -10);
		return go.AddComponent<Camera>();
	}
	// An object with a renderer, an animation and an audio source; a collider if it is a button.
	protected static GameObject Thing(string name, float x = 0, float y = 0, bool button = false) {
		return Dress(new GameObject(name), x, y, button);
	}
	protected static GameObject Button(string name, float x = 0, float y = 0) {
		return Thing(name, x, y, true);
	}
	protected static GameObject Prefab(string name) {
		return Dress(Engine.Prefab(name), 0, 0, false);
	}
	static GameObject Dress(GameObject go, float x, float y, bool button) {
		go.transform.position = new Vector3(x, y, 0);
		go.AddComponent<Renderer>();
		go.AddComponent<Animation>();
		go.AddComponent<AudioSource>();
		if (button) {
			go.AddComponent<Collider>();
		}
		return go;
	}
	protected static T Add<T>(GameObject go) where T : Component, new() {
		return go.AddComponent<T>();
	}
	protected static GameObject Clone(string name) {
		return GameObject.Find(name + "(Clone)");
	}
	protected static bool Gone(Object go) {
		return go == null;
	}

	protected static Touch TouchAt(Vector3 world, TouchPhase phase, int finger = 0) {
		Camera camera = Camera.main;
		float scale = Screen.height / (2 * camera.orthographicSize);
		Vector3 c = camera.transform.position;
		return new Touch { fingerId = finger, phase = phase, position = new Vector2(Screen.width / 2f + (world.x - c.x) * scale, Screen.height / 2f + (world.y - c.y) * scale) };
	}
	// A touch over the object that begins in one frame and ends in the next.
	protected static void Tap(GameObject go) {
		Input.SetTouches(TouchAt(go.transform.position, TouchPhase.Began));
		Engine.Step();
		Input.SetTouches(TouchAt(go.transform.position, TouchPhase.Ended));
		Engine.Step();
	}
	protected static void Tap(string name) {
		Tap(GameObject.Find(name));
	}
	protected static void Press(KeyCode key) {
		Input.Press(key);
		Engine.Step();
	}
	protected static string LastPlayed(GameObject go) {
		var played = go.animation.played;
		return played.Count == 0 ? null : played[played.Count - 1];
	}
}
