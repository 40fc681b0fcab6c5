// Stand-in for the Unity engine's renderers, text, GUI, audio and animation. Nothing is drawn or
// heard: each records what was asked of it, so that a run can read it.
using System.Collections.Generic;

namespace UnityEngine {
	public class Texture : Object {
		public Texture() {
		}
		public Texture(string name) : base(name) {
		}
	}

	public class Texture2D : Texture {
		public Texture2D(string name) : base(name) {
		}
	}

	public class Font : Object {
		public Font(string name) : base(name) {
		}
	}

	public class Material : Object {
		public Texture mainTexture;

		public Material() {
		}
		public Material(string name) : base(name) {
		}
	}

	public class Renderer : Component {
		public bool enabled = true;
		Material shared = new Material();

		public Material material {
			get { return shared; }
			set { shared = value; }
		}
		public Material sharedMaterial {
			get { return shared; }
			set { shared = value; }
		}
	}

	public class TextMesh : Component {
		public string text = "";
		public Font font;
	}

	public class AudioClip : Object {
		public AudioClip(string name) : base(name) {
		}
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1;
		public bool isPlaying;
		// Recorded: how often Play was called, and each clip given to PlayOneShot.
		public int plays;
		public List<AudioClip> oneShots = new List<AudioClip>();

		public void Play() {
			plays++;
			isPlaying = true;
		}
		public void PlayOneShot(AudioClip clip) {
			oneShots.Add(clip);
		}
		internal override Component CopyFor(GameObject go) {
			AudioSource copy = (AudioSource)base.CopyFor(go);
			copy.plays = 0;
			copy.isPlaying = false;
			copy.oneShots = new List<AudioClip>();
			return copy;
		}
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	public class Animation : Behaviour {
		public bool isPlaying;
		// Recorded: the clip names in the order asked for; Play() with no name records "".
		public List<string> played = new List<string>();

		public void Play() {
			Play("");
		}
		public void Play(string animation) {
			played.Add(animation);
			isPlaying = true;
		}
		public void PlayQueued(string animation) {
			Play(animation);
		}
		public void CrossFade(string animation) {
			Play(animation);
		}
		public void CrossFade(string animation, float fadeLength) {
			Play(animation);
		}
		internal override Component CopyFor(GameObject go) {
			Animation copy = (Animation)base.CopyFor(go);
			copy.isPlaying = false;
			copy.played = new List<string>();
			return copy;
		}
	}

	public class GUIStyle {
	}

	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

	public static class GUI {
		public struct Drawn {
			public Rect rect;
			public string text;
			public Texture texture;
		}
		// What the last OnGUI pass drew.
		public static List<Drawn> drawn = new List<Drawn>();

		public static void Label(Rect position, string text, GUIStyle style) {
			drawn.Add(new Drawn { rect = position, text = text });
		}
		// True in the frame the left mouse button goes down inside the rect (GUI y counts from
		// the top of the screen).
		public static bool Button(Rect position, string text, GUIStyle style) {
			drawn.Add(new Drawn { rect = position, text = text });
			Vector3 mouse = Input.mousePosition;
			return Input.GetMouseButtonDown(0) && position.Contains(new Vector2(mouse.x, Screen.height - mouse.y));
		}
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend) {
			drawn.Add(new Drawn { rect = position, texture = image });
		}
	}

	// Editor drawing: it does nothing here.
	public static class Gizmos {
		public static Color color;

		public static void DrawCube(Vector3 center, Vector3 size) {
		}
	}
}
