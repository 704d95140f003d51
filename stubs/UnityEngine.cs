// Stand-in for Unity 4's UnityEngine (objects and components): the game objects, transforms,
// behaviours and coroutines that src/ calls. The engine loop that drives them is in Host.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;

		// Unity's rule: a destroyed object compares equal to null.
		public static bool operator == (Object a, Object b) {
			bool an = a is null || a.destroyed, bn = b is null || b.destroyed;
			return an || bn ? an && bn : ReferenceEquals (a, b);
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }

		internal Object Copy () { return (Object)MemberwiseClone (); }

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject copy = Host.Clone ((GameObject)original);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		public static T[] FindObjectsOfType<T> () where T : Component { return Host.Live<T> ().ToArray (); }

		// The object leaves the scene with its children at the end of the frame.
		public static void Destroy (Object obj) { Host.doomed.Add ((GameObject)obj); }
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public int layer;
		public Transform transform;
		internal List<Component> components = new List<Component> ();
		internal bool prefab;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Host.objects.Add (this);
		}

		public GameObject gameObject { get { return this; } }

		internal bool inScene {
			get {
				Transform t = transform;
				while (!(t.parentT is null)) t = t.parentT;
				return !destroyed && !t.gameObject.prefab;
			}
		}

		public static GameObject Find (string name) { return Host.Live ().FirstOrDefault (g => g.name == name); }
		public static GameObject FindGameObjectWithTag (string tag) { return Host.Live ().FirstOrDefault (g => g.tag == tag); }

		public bool CompareTag (string tag) { return this.tag == tag; }

		public T AddComponent<T> () where T : Component, new() {
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () where T : Component { return components.OfType<T> ().FirstOrDefault (); }
		public Component GetComponent (string type) { return components.FirstOrDefault (c => c.GetType ().Name == type); }
		public T[] GetComponents<T> () where T : Component { return components.OfType<T> ().ToArray (); }

		// Itself first, then its children.
		public T GetComponentInChildren<T> () where T : Component {
			T c = GetComponent<T> ();
			for (int i = 0; c is null && i < transform.childCount; i++) c = transform.GetChild (i).gameObject.GetComponentInChildren<T> ();
			return c;
		}

		public void SendMessage (string methodName, object value = null) {
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour> ().ToArray ()) Host.Call (b, methodName, value);
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public Collider collider { get { return GetComponent<Collider> (); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }

		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }
		public Component GetComponent (string type) { return gameObject.GetComponent (type); }
		public T GetComponentInChildren<T> () where T : Component { return gameObject.GetComponentInChildren<T> (); }
		public bool CompareTag (string tag) { return gameObject.CompareTag (tag); }
	}

	public class Transform : Component {
		internal Vector3 localPos;
		internal Quaternion localRot = Quaternion.identity;
		internal Transform parentT;
		internal List<Transform> children = new List<Transform> ();

		public Vector3 localPosition { get { return localPos; } set { localPos = value; } }

		public Vector3 position {
			get { return parentT is null ? localPos : parentT.position + parentT.rotation * localPos; }
			set { localPos = parentT is null ? value : Quaternion.Inverse (parentT.rotation) * (value - parentT.position); }
		}

		public Quaternion rotation {
			get { return parentT is null ? localRot : parentT.rotation * localRot; }
			set { localRot = parentT is null ? value : Quaternion.Inverse (parentT.rotation) * value; }
		}

		// Setting the parent keeps the world position and rotation.
		public Transform parent {
			get { return parentT; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				if (!(parentT is null)) parentT.children.Remove (this);
				parentT = value;
				if (!(value is null)) value.children.Add (this);
				position = p;
				rotation = r;
			}
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild (int index) { return children [index]; }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public void Rotate (Vector3 eulerAngles) { localRot = localRot * Quaternion.Euler (eulerAngles); }
		public void LookAt (Vector3 worldPosition) { rotation = Quaternion.LookRotation (worldPosition - position); }
	}

	public class MonoBehaviour : Component {
		internal bool enabledSent, started;
		public bool enabled = true;

		public void StartCoroutine (string methodName) { Host.Run (this, methodName, (IEnumerator)Host.Call (this, methodName, null)); }
		public void StartCoroutine (IEnumerator routine) { Host.Run (this, null, routine); }

		public void StopCoroutine (string methodName) {
			foreach (Host.Routine r in Host.routines) if (r.owner == this && r.name == methodName) r.done = true;
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class Collider : Component {
		public bool isTrigger;
	}

	public class SphereCollider : Collider {
		public float radius = 0.5f;
		public Vector3 center;

		internal Vector3 worldCenter { get { return transform.position + transform.rotation * center; } }
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
	}

	public class Collision {
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
	}

	public struct RaycastHit {
	}

	public class Material : Object {
		public Color color;
	}

	public class Texture : Object {
	}

	public class Renderer : Component {
		public bool enabled = true;
		Material[] mats = new Material[0];

		public Material material {
			get { return mats.Length > 0 ? mats [0] : null; }
			set { Material[] m = mats.Length > 0 ? materials : new Material[1]; m [0] = value; mats = m; }
		}

		public Material[] materials { get { return (Material[])mats.Clone (); } set { mats = value; } }
		public Material[] sharedMaterials { get { return materials; } set { materials = value; } }
	}

	public class LineRenderer : Renderer {
		public Vector3[] points = new Vector3[2];

		public void SetVertexCount (int count) { Array.Resize (ref points, count); }
		public void SetPosition (int index, Vector3 position) { points [index] = position; }
	}

	public class TextMesh : Component {
		public string text;
	}

	public class AudioSource : Component {
		public bool isPlaying;

		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
	}

	public class Camera : Component {
		const float fieldOfView = 60f;

		public static Camera main {
			get { GameObject g = GameObject.FindGameObjectWithTag ("MainCamera"); return g is null ? null : g.GetComponent<Camera> (); }
		}

		// A plain perspective projection: x and y from 0 to 1 across the view, z the depth in front.
		public Vector3 WorldToViewportPoint (Vector3 position) {
			Vector3 l = Quaternion.Inverse (transform.rotation) * (position - transform.position);
			float h = 2f * l.z * (float)Math.Tan (fieldOfView * Math.PI / 360.0), w = h * Screen.width / Screen.height;
			return new Vector3 (0.5f + l.x / w, 0.5f + l.y / h, l.z);
		}

		public Vector3 WorldToScreenPoint (Vector3 position) {
			Vector3 v = WorldToViewportPoint (position);
			return new Vector3 (v.x * Screen.width, v.y * Screen.height, v.z);
		}
	}

	public static class Resources {
		// No art ships: a blank material named after the path.
		public static Object Load (string path) { return new Material { name = path }; }
	}

	public static class GUI {
		// What the current frame drew, for the host to read.
		public static readonly List<(Rect rect, Texture image)> drawn = new List<(Rect, Texture)> ();

		public static void DrawTexture (Rect position, Texture image) { drawn.Add ((position, image)); }
	}

	public enum KeyCode { Return }

	public static class Input {
		// The keys the host holds down.
		public static readonly HashSet<KeyCode> held = new HashSet<KeyCode> ();

		public static bool GetKey (KeyCode key) { return held.Contains (key); }
	}

	public static class Screen {
		public static int width = 1280, height = 800;
	}

	public static class Time {
		public static float deltaTime, time;
	}

	public static class LayerMask {
		static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI", null, null, "target" };

		public static int NameToLayer (string layerName) { return Array.IndexOf (names, layerName); }
	}

	public static class Physics {
		// True where the ray meets a sphere collider on a layer in the mask.
		public static bool Raycast (Vector3 origin, Vector3 direction, float maxDistance, int layerMask) {
			foreach (SphereCollider s in Host.Live<SphereCollider> ()) {
				if ((layerMask >> s.gameObject.layer & 1) == 0) continue;
				Vector3 c = s.worldCenter - origin;
				float t = Vector3.Dot (c, direction), d2 = Vector3.Dot (c, c) - t * t, r2 = s.radius * s.radius;
				if (d2 > r2) continue;
				float half = (float)Math.Sqrt (r2 - d2);
				if (t + half >= 0f && t - half <= maxDistance) return true;
			}
			return false;
		}
	}
}
