// Stand-in for the Unity engine, which is the host and is not rebuilt here: UnityEngine.Object,
// GameObject, Component, Transform, Behaviour and MonoBehaviour, with only the members that the
// scripts call. Engine.cs runs the frames.
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		string objectName;
		internal bool destroyed;

		public Object() {
		}
		public Object(string name) {
			objectName = name;
		}
		public virtual string name {
			get { return objectName; }
			set { objectName = value; }
		}
		// A destroyed object, or a component of one, equals null, as in Unity.
		internal virtual bool alive {
			get { return !destroyed; }
		}
		static bool IsNull(Object o) {
			return (object)o == null || !o.alive;
		}
		public static bool operator ==(Object a, Object b) {
			if (IsNull(a) || IsNull(b)) {
				return IsNull(a) && IsNull(b);
			}
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) {
			return !(a == b);
		}
		public override bool Equals(object other) {
			return this == (other as Object);
		}
		public override int GetHashCode() {
			return base.GetHashCode();
		}
		public static implicit operator bool(Object o) {
			return !IsNull(o);
		}
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			return Engine.Instantiate(original, position, rotation);
		}
		public static void Destroy(Object obj) {
			Engine.Destroy(obj);
		}
		public static void DontDestroyOnLoad(Object obj) {
			GameObject go = obj as GameObject ?? (obj as Component).gameObject;
			go.kept = true;
		}
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool inScene;
		internal bool kept;
		public string tag = "Untagged";

		public GameObject(string name) : this(name, true) {
		}
		internal GameObject(string name, bool enterScene) : base(name) {
			Attach(new Transform());
			if (enterScene) {
				Engine.Enter(this);
			}
		}
		public Transform transform {
			get { return (Transform)components[0]; }
		}
		public GameObject gameObject {
			get { return this; }
		}
		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			Attach(component);
			return component;
		}
		internal void Attach(Component component) {
			component.owner = this;
			components.Add(component);
			// In Unity, AddComponent calls Awake before it returns. Here, a behaviour added to an
			// object in the scene is only queued, and its Awake waits for the next Engine.Step.
			if (inScene && component is MonoBehaviour) {
				Engine.Added((MonoBehaviour)component);
			}
		}
		public T GetComponent<T>() where T : Component {
			foreach (Component c in components) {
				if (c is T && c.alive) {
					return (T)c;
				}
			}
			return null;
		}
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public static GameObject Find(string name) {
			return Engine.Find(name);
		}
	}

	public class Component : Object {
		internal GameObject owner;

		internal override bool alive {
			get { return !destroyed && owner != null && !owner.destroyed; }
		}
		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name {
			get { return owner.name; }
			set { owner.name = value; }
		}
		public string tag {
			get { return owner.tag; }
			set { owner.tag = value; }
		}
		public Renderer renderer { get { return owner.renderer; } }
		public AudioSource audio { get { return owner.audio; } }
		public Animation animation { get { return owner.animation; } }
		public Collider collider { get { return owner.collider; } }
		public Rigidbody rigidbody { get { return owner.rigidbody; } }
		public T GetComponent<T>() where T : Component {
			return owner.GetComponent<T>();
		}
		// A copy for Instantiate: the field values are copied, and the records start empty.
		internal virtual Component CopyFor(GameObject go) {
			// MemberwiseClone shares lists and arrays between the original and the copy, whereas
			// Unity's Instantiate gives the copy its own serialized lists and arrays.
			Component copy = (Component)MemberwiseClone();
			copy.owner = go;
			return copy;
		}
	}

	public enum Space { World, Self }

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public void Translate(Vector3 translation, Space relativeTo) {
			if (relativeTo == Space.Self) {
				translation = rotation * translation;
			}
			position += translation;
		}
		public void Translate(float x, float y, float z, Space relativeTo) {
			Translate(new Vector3(x, y, z), relativeTo);
		}
		public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo) {
			Quaternion turn = Quaternion.Euler(xAngle, yAngle, zAngle);
			rotation = relativeTo == Space.World ? turn * rotation : rotation * turn;
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken;
		internal bool started;

		// Calls the method of that name, private ones too, once, when the time has passed.
		public void Invoke(string methodName, float time) {
			Engine.Invoke(this, methodName, time);
		}
		// Drops this behaviour's pending invokes of that method.
		public void CancelInvoke(string methodName) {
			Engine.CancelInvoke(this, methodName);
		}
		internal override Component CopyFor(GameObject go) {
			MonoBehaviour copy = (MonoBehaviour)base.CopyFor(go);
			copy.awoken = false;
			copy.started = false;
			return copy;
		}
	}
}
