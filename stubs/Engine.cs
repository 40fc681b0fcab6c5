// Stand-in for the Unity engine's player loop, scenes, time, device and input, with only the
// members that the scripts call, plus the driving members (Engine.AddScene, Open, Prefab, Step,
// Run, Reset; Input.SetTouches, Press, Hold, Release, Click) with which a host program or a test
// builds a scene, feeds input and runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		class Pending {
			public MonoBehaviour target;
			public string method;
			public IEnumerator routine;
			public double due;
			public long frame;
		}

		static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<MonoBehaviour> toAwake = new List<MonoBehaviour>();
		static readonly List<Pending> invokes = new List<Pending>();
		static readonly List<Object> toDestroy = new List<Object>();
		static HashSet<(int, int)> touching = new HashSet<(int, int)>();
		static string toLoad;
		static double now;
		static long frame;
		const double Epsilon = 1e-5;

		// Lists a scene in build order; build makes its objects (null: an empty scene). A name
		// already listed keeps its place and takes the new builder.
		public static void AddScene(string name, Action build) {
			int index = scenes.FindIndex(s => s.Key == name);
			if (index < 0) {
				scenes.Add(new KeyValuePair<string, Action>(name, build));
			} else {
				scenes[index] = new KeyValuePair<string, Action>(name, build);
			}
		}
		// Loads a listed scene at once, as the host does at launch.
		public static void Open(string name) {
			toLoad = name;
			LoadPending();
		}
		// A GameObject outside the scene: never updated, never found; its copies enter the scene.
		public static GameObject Prefab(string name) {
			return new GameObject(name, false);
		}

		// Runs one frame, in Unity's order.
		public static void Step(float seconds = 1 / 60f) {
			frame++;
			now += seconds;
			Time.deltaTime = seconds;
			Time.time = (float)now;
			while (toAwake.Count > 0) {
				MonoBehaviour b = toAwake[0];
				toAwake.RemoveAt(0);
				Awake(b);
			}
			foreach (MonoBehaviour b in Live<MonoBehaviour>()) {
				if (b.awoken && !b.started && b.enabled) {
					b.started = true;
					IEnumerator routine = Call(b, "Start") as IEnumerator;
					if (routine != null) {
						Resume(new Pending { target = b, routine = routine });
					}
				}
			}
			Broadcast("FixedUpdate");
			PhysicsStep(seconds);
			Broadcast("Update");
			List<Pending> due = invokes.FindAll(p => p.due <= now + Epsilon && p.frame < frame);
			due.Sort((a, b) => a.due.CompareTo(b.due));
			foreach (Pending p in due) {
				invokes.Remove(p);
				if (p.target) {
					if (p.routine != null) {
						Resume(p);
					} else {
						Call(p.target, p.method);
					}
				}
			}
			GUI.drawn.Clear();
			Broadcast("OnGUI");
			foreach (Object o in toDestroy.ToArray()) {
				Kill(o);
			}
			toDestroy.Clear();
			LoadPending();
			Input.EndFrame();
		}
		// Steps 1/60 s frames until that much time has passed.
		public static void Run(float seconds) {
			double end = now + seconds - Epsilon;
			while (now < end) {
				Step();
			}
		}
		// Empties everything before a test.
		public static void Reset() {
			scenes.Clear();
			objects.Clear();
			toAwake.Clear();
			invokes.Clear();
			toDestroy.Clear();
			touching.Clear();
			toLoad = null;
			now = 0;
			frame = 0;
			Time.time = 0;
			Time.deltaTime = 0;
			Input.Reset();
			GUI.drawn.Clear();
			Application.loadedLevelName = "";
			Application.loadedLevel = 0;
			Application.openedURLs.Clear();
			Application.quitAsked = false;
			Screen.width = 800;
			Screen.height = 480;
			Screen.sleepTimeout = 0;
			AudioListener.volume = 1;
			Random.source = new System.Random(1);
			GiftizBinding.missionsCompleted = 0;
			AdBuddizBinding.adsShown = 0;
		}

		internal static void Enter(GameObject go) {
			go.inScene = true;
			objects.Add(go);
		}
		internal static void Added(MonoBehaviour b) {
			toAwake.Add(b);
		}
		internal static IEnumerable<GameObject> SceneObjects() {
			return objects.FindAll(go => go);
		}
		// The live components of that type on the scene's objects, in order.
		static List<T> Live<T>() where T : Component {
			List<T> found = new List<T>();
			foreach (GameObject go in SceneObjects()) {
				foreach (Component c in go.components) {
					if (c is T && c.alive) {
						found.Add((T)c);
					}
				}
			}
			return found;
		}
		internal static List<Collider> Colliders() {
			return Live<Collider>().FindAll(c => c.enabled);
		}
		internal static GameObject Find(string name) {
			return objects.Find(go => go && go.name == name);
		}

		static void Awake(MonoBehaviour b) {
			if (!b.awoken && b) {
				b.awoken = true;
				Call(b, "Awake");
			}
		}
		static void Broadcast(string method) {
			foreach (MonoBehaviour b in Live<MonoBehaviour>()) {
				if (b.started && b.enabled && b) {
					Call(b, method);
				}
			}
		}
		// Calls the named method, whatever its access, if the behaviour has it.
		static object Call(MonoBehaviour b, string method, params object[] args) {
			for (Type t = b.GetType(); t != typeof(MonoBehaviour); t = t.BaseType) {
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (m.Name == method && m.GetParameters().Length == args.Length) {
						try {
							return m.Invoke(b, args);
						} catch (TargetInvocationException e) {
							// An exception thrown by a script is rethrown and leaves Step, unlike
							// Unity, which logs it and goes on with the frame.
							System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
						}
					}
				}
			}
			return null;
		}
		// Sends a message to every behaviour of the object that has a method of that name.
		static void Send(GameObject go, string method, object arg) {
			foreach (Component c in go.components.ToArray()) {
				if (c is MonoBehaviour && c.alive) {
					Call((MonoBehaviour)c, method, arg);
				}
			}
		}
		static void Resume(Pending p) {
			if (p.routine.MoveNext()) {
				WaitForSeconds wait = p.routine.Current as WaitForSeconds;
				// Any yielded value other than WaitForSeconds resumes in the next frame, whereas
				// Unity gives values such as WaitForFixedUpdate their own timing.
				p.due = now + (wait != null ? wait.seconds : 0);
				p.frame = frame;
				invokes.Add(p);
			}
		}
		internal static void Invoke(MonoBehaviour b, string method, float seconds) {
			invokes.Add(new Pending { target = b, method = method, due = now + seconds, frame = seconds > 0 ? 0 : frame });
		}
		internal static void CancelInvoke(MonoBehaviour b, string method) {
			invokes.RemoveAll(p => p.target == b && p.method == method);
		}

		internal static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			if ((object)original == null) {
				throw new ArgumentException("The Object you want to instantiate is null.");
			}
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = new GameObject(source.name + "(Clone)", false);
			copy.tag = source.tag;
			copy.components.Clear();
			Dictionary<object, Object> map = new Dictionary<object, Object>(ReferenceEqualityComparer.Instance);
			map[source] = copy;
			foreach (Component c in source.components) {
				Component made = c.CopyFor(copy);
				copy.components.Add(made);
				map[c] = made;
			}
			// References to the original object or its components point at the copy's own.
			foreach (Component c in copy.components) {
				for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType) {
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						object value = f.GetValue(c);
						if (value is Object && f.Name != "owner" && map.ContainsKey(value)) {
							f.SetValue(c, map[value]);
						}
					}
				}
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Enter(copy);
			foreach (Component c in copy.components.ToArray()) {
				if (c is MonoBehaviour) {
					Awake((MonoBehaviour)c);
				}
			}
			return map[original];
		}
		internal static void Destroy(Object obj) {
			// Destroying a Transform is silently ignored here, while Unity refuses it with a
			// logged error.
			if (obj && !(obj is Transform)) {
				toDestroy.Add(obj);
			}
		}
		static void Kill(Object obj) {
			obj.destroyed = true;
			GameObject go = obj as GameObject;
			if ((object)go != null) {
				objects.RemoveAll(o => ReferenceEquals(o, go));
				foreach (Component c in go.components) {
					c.destroyed = true;
				}
			} else {
				((Component)obj).gameObject.components.RemoveAll(c => ReferenceEquals(c, obj));
			}
		}
		internal static void RequestLoad(string name) {
			toLoad = name;
		}
		internal static void RequestLoad(int index) {
			// An index outside the build order throws here, unlike Unity, which logs an error and
			// loads nothing.
			toLoad = scenes[index].Key;
		}
		static void LoadPending() {
			if (toLoad == null) {
				return;
			}
			string name = toLoad;
			toLoad = null;
			int index = scenes.FindIndex(s => s.Key == name);
			if (index < 0) {
				Console.Error.WriteLine("Scene '" + name + "' couldn't be loaded: it is not in the build.");
				return;
			}
			foreach (GameObject go in objects.ToArray()) {
				if (!go.kept) {
					Kill(go);
				}
			}
			Application.loadedLevelName = name;
			Application.loadedLevel = index;
			if (scenes[index].Value != null) {
				scenes[index].Value();
			}
		}

		// Each rigidbody moves by its velocity; overlapping boxes send trigger or collision messages.
		static void PhysicsStep(float seconds) {
			foreach (Rigidbody body in Live<Rigidbody>()) {
				body.transform.position += body.velocity * seconds;
			}
			List<Collider> colliders = Colliders();
			HashSet<(int, int)> now = new HashSet<(int, int)>();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders[i], b = colliders[j];
					// Only enter messages and trigger stay messages are sent. OnTriggerExit,
					// OnCollisionStay and OnCollisionExit never are, unlike in Unity.
					if ((!a.rigidbody && !b.rigidbody) || !a.Overlaps(b)) {
						continue;
					}
					(int, int) pair = (a.id, b.id);
					now.Add(pair);
					bool entered = !touching.Contains(pair);
					if (a.isTrigger || b.isTrigger) {
						string message = entered ? "OnTriggerEnter" : "OnTriggerStay";
						Send(a.gameObject, message, b);
						Send(b.gameObject, message, a);
					} else if (entered) {
						Send(a.gameObject, "OnCollisionEnter", Hit(a, b));
						Send(b.gameObject, "OnCollisionEnter", Hit(b, a));
					}
				}
			}
			touching = now;
		}
		static Collision Hit(Collider self, Collider other) {
			Vector3 v1 = self.rigidbody ? self.rigidbody.velocity : Vector3.zero;
			Vector3 v2 = other.rigidbody ? other.rigidbody.velocity : Vector3.zero;
			Vector3 point = (self.transform.position + other.transform.position) / 2;
			return new Collision { relativeVelocity = v2 - v1, collider = other, transform = other.transform, gameObject = other.gameObject, contacts = new[] { new ContactPoint { point = point } } };
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public static class Application {
		public static string loadedLevelName { get; internal set; } = "";
		public static int loadedLevel { get; internal set; }
		// The folder that PlayerPrefs uses: settable, the working folder by default.
		public static string persistentDataPath = Directory.GetCurrentDirectory();
		// Recorded: the URLs opened, and whether Quit was asked.
		public static List<string> openedURLs = new List<string>();
		public static bool quitAsked;

		// Takes effect at the end of the frame.
		public static void LoadLevel(string name) {
			Engine.RequestLoad(name);
		}
		public static void LoadLevel(int index) {
			Engine.RequestLoad(index);
		}
		public static void OpenURL(string url) {
			openedURLs.Add(url);
		}
		public static void Quit() {
			quitAsked = true;
		}
	}

	public static class Screen {
		public static int width = 800;
		public static int height = 480;
		public static int sleepTimeout;
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public float deltaTime;
		public TouchPhase phase;
	}

	public enum KeyCode { Space, Escape, UpArrow, DownArrow, RightArrow, LeftArrow, N, R, Z }

	public static class Input {
		static Touch[] current = new Touch[0];
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
		static readonly HashSet<int> clicked = new HashSet<int>();
		public static Vector3 mousePosition;

		public static Touch[] touches { get { return (Touch[])current.Clone(); } }
		public static int touchCount { get { return current.Length; } }
		public static Touch GetTouch(int index) {
			return current[index];
		}
		public static bool GetKey(KeyCode key) {
			return held.Contains(key) || pressed.Contains(key);
		}
		public static bool GetKeyDown(KeyCode key) {
			return pressed.Contains(key);
		}
		public static bool GetMouseButtonDown(int button) {
			return clicked.Contains(button);
		}

		// Driving: the touches of this frame; a key down and held this frame; a key held until
		// released; a mouse button going down this frame at mousePosition.
		public static void SetTouches(params Touch[] touches) {
			current = touches;
		}
		public static void Press(KeyCode key) {
			pressed.Add(key);
		}
		public static void Hold(KeyCode key) {
			held.Add(key);
		}
		public static void Release(KeyCode key) {
			held.Remove(key);
		}
		public static void Click(int button) {
			clicked.Add(button);
		}
		internal static void EndFrame() {
			// Touches given by SetTouches last one frame, so a finger kept down must be set again
			// each frame.
			current = new Touch[0];
			pressed.Clear();
			clicked.Clear();
		}
		internal static void Reset() {
			EndFrame();
			held.Clear();
			mousePosition = Vector3.zero;
		}
	}
}
