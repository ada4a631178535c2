// A stand-in for the Unity engine: only the members that src/ calls, plus the frame loop, 2D triggers
// and scene loading that the host (example/) and the tests drive. It is not Unity.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public enum Space { World, Self }
	public enum KeyCode { DownArrow, LeftArrow, RightArrow, Space, Q }

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 up => new Vector3 (0, 1, 0);
		public static Vector3 right => new Vector3 (1, 0, 0);
		public static Vector3 forward => new Vector3 (0, 0, 1);
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => a + -b;
		public static Vector3 operator - (Vector3 a) => a * -1f;
		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);
		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta) {
			Vector3 d = target - current;
			float length = System.MathF.Sqrt (d.x * d.x + d.y * d.y + d.z * d.z);
			return length <= maxDistanceDelta ? target : current + d * (maxDistanceDelta / length);
		}
	}

	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static Vector2 up => new Vector2 (0, 1);
		public static Vector2 operator * (Vector2 a, float d) => new Vector2 (a.x * d, a.y * d);
		public static implicit operator Vector3 (Vector2 v) => new Vector3 (v.x, v.y, 0);
		public static implicit operator Vector2 (Vector3 v) => new Vector2 (v.x, v.y);
		public static Vector2 MoveTowards (Vector2 current, Vector2 target, float maxDistanceDelta) => Vector3.MoveTowards (current, target, maxDistanceDelta);
	}

	public struct Quaternion {
		System.Numerics.Quaternion q;
		public static Quaternion identity => new Quaternion { q = System.Numerics.Quaternion.Identity };
		// Unity turns z, then x, then y; yaw-pitch-roll does the same.
		public static Quaternion Euler (float x, float y, float z) {
			const float toRadians = System.MathF.PI / 180f;
			return new Quaternion { q = System.Numerics.Quaternion.CreateFromYawPitchRoll (y * toRadians, x * toRadians, z * toRadians) };
		}
		public static Vector3 operator * (Quaternion rotation, Vector3 v) {
			System.Numerics.Vector3 t = System.Numerics.Vector3.Transform (new System.Numerics.Vector3 (v.x, v.y, v.z), rotation.q);
			return new Vector3 (t.X, t.Y, t.Z);
		}
	}

	public static class Time {
		public static int frameCount;
		/// <summary>
		/// A fixed step in this stub, unlike Unity, where deltaTime is the time the last frame
		/// took; here a wait of n seconds is n times 60 frames.
		/// </summary>
		public static float deltaTime => 1f / 60f;
	}

	public static class Random {
		static System.Random random = new System.Random ();
		/// <summary>
		/// Never returns max in this stub, unlike Unity, whose float Range can return max itself.
		/// </summary>
		public static float Range (float min, float max) => min + (float)random.NextDouble () * (max - min);
		public static int Range (int min, int max) => random.Next (min, max);
	}

	public static class Debug {
		public static void Log (object message) => System.Console.WriteLine (message);
	}

	public static class Input {
		// The host fills held with the key and button names held this frame.
		public static HashSet<string> held = new HashSet<string> (), heldBefore = new HashSet<string> ();
		public static bool GetKey (KeyCode key) => GetButton (key.ToString ());
		public static bool GetKeyDown (KeyCode key) => GetButtonDown (key.ToString ());
		public static bool GetButton (string name) => held.Contains (name);
		public static bool GetButtonDown (string name) => held.Contains (name) && !heldBefore.Contains (name);
		/// <summary>
		/// Jumps straight to -1, 0 or 1 from the W/S or D/A names in this stub, unlike Unity's
		/// GetAxis, which is smoothed over frames.
		/// </summary>
		public static float GetAxis (string name) => name == "Horizontal" ? Axis ("D", "A") : Axis ("W", "S");
		static float Axis (string plus, string minus) => (GetButton (plus) ? 1 : 0) - (GetButton (minus) ? 1 : 0);
	}

	public class WaitForSeconds {
		public float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class Object {
		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation) {
			GameObject clone = new GameObject (original.name + "(Clone)") { tag = original.tag };
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			foreach (Component component in original.components.Where (c => !(c is Transform))) {
				Component copy = (Component)component.MemberwiseClone ();
				copy.gameObject = clone;
				clone.components.Add (copy);
			}
			return clone;
		}
		public static void Destroy (GameObject obj) => obj.destroyed = true;
	}

	public class GameObject : Object {
		// The objects of the loaded scene; a prefab is made with inScene false.
		public static List<GameObject> scene = new List<GameObject> ();
		public string name, tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component> ();
		internal bool destroyed;
		public GameObject (string name, bool inScene = true) {
			this.name = name;
			transform = AddComponent<Transform> ();
			if (inScene) scene.Add (this);
		}
		public T AddComponent<T> () where T : Component, new() {
			T component = new T { gameObject = this };
			components.Add (component);
			return component;
		}
		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();
		public static GameObject Find (string name) => scene.Find (o => o.name == name);
		/// <summary>
		/// A message no component answers is ignored here, unlike Unity's default, which logs an
		/// error.
		/// </summary>
		public void SendMessage (string methodName, object value = null) {
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour> ().ToArray ())
				behaviour.Message (methodName, value);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T> () => gameObject.GetComponent<T> ();
		public bool CompareTag (string tag) => gameObject.tag == tag;
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public void Translate (Vector3 translation, Space relativeTo = Space.Self) =>
			position = position + (relativeTo == Space.Self ? rotation * translation : translation);
	}

	public class Collider2D : Component {
		public float radius = 0.5f;
	}

	public class MonoBehaviour : Component {
		internal class Routine { public MonoBehaviour owner; public IEnumerator body; public int resumeFrame; }
		internal static List<Routine> routines = new List<Routine> ();
		internal bool started;

		internal void Message (string methodName, object value = null) {
			MethodInfo method = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			object result = method?.Invoke (this, BindingFlags.DoNotWrapExceptions, null, method.GetParameters ().Length == 0 ? null : new[] { value }, null);
			if (result is IEnumerator routine) StartCoroutine (routine);
		}

		public void StartCoroutine (IEnumerator routine) => Resume (new Routine { owner = this, body = routine });
		static void Resume (Routine routine) {
			routines.Remove (routine);
			if (!routine.body.MoveNext ()) return;
			float wait = routine.body.Current is WaitForSeconds w ? w.seconds : 0f;
			routine.resumeFrame = Time.frameCount + System.Math.Max (1, (int)System.MathF.Ceiling (wait / Time.deltaTime - 0.001f));
			routines.Add (routine);
		}
		internal static void ResumeRoutines () {
			routines.RemoveAll (r => r.owner.gameObject.destroyed);
			foreach (Routine routine in routines.Where (r => r.resumeFrame <= Time.frameCount).ToArray ())
				Resume (routine);
		}
	}

	public static class Application {
		// The host registers a builder for each scene name; quit tells it that Quit was called.
		public static Dictionary<string, System.Action> scenes = new Dictionary<string, System.Action> ();
		public static string loadedLevelName;
		public static bool quit;
		static string levelToLoad;
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)> ();

		public static void LoadLevel (string name) => levelToLoad = name;
		public static void Quit () => quit = true;

		public static void Load (string name) {
			GameObject.scene.Clear ();
			MonoBehaviour.routines.Clear ();
			loadedLevelName = name;
			scenes[name] ();
		}

		public static void Frame () {
			Time.frameCount++;
			GameObject[] objects = GameObject.scene.ToArray ();
			foreach (MonoBehaviour behaviour in objects.SelectMany (o => o.components.OfType<MonoBehaviour> ()).Where (b => !b.started).ToArray ()) {
				behaviour.started = true;
				behaviour.Message ("Start");
			}
			foreach (GameObject o in objects) o.SendMessage ("Update");
			MonoBehaviour.ResumeRoutines ();
			Triggers ();
			GameObject.scene.RemoveAll (o => o.destroyed);
			Input.heldBefore = new HashSet<string> (Input.held);
			if (levelToLoad != null) Load (levelToLoad);
			levelToLoad = null;
		}

		// Circles that start to overlap get OnTriggerEnter2D, those that stop get OnTriggerExit2D.
		static void Triggers () {
			Collider2D[] colliders = GameObject.scene.SelectMany (o => o.components.OfType<Collider2D> ()).ToArray ();
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)> ();
			for (int i = 0; i < colliders.Length; i++)
				for (int j = i + 1; j < colliders.Length; j++) {
					Vector3 d = colliders[i].transform.position - colliders[j].transform.position;
					float reach = colliders[i].radius + colliders[j].radius;
					if (d.x * d.x + d.y * d.y < reach * reach) now.Add ((colliders[i], colliders[j]));
				}
			foreach ((Collider2D a, Collider2D b) in now.Except (touching)) Send ("OnTriggerEnter2D", a, b);
			foreach ((Collider2D a, Collider2D b) in touching.Except (now)) Send ("OnTriggerExit2D", a, b);
			touching = now;
		}
		static void Send (string message, Collider2D a, Collider2D b) {
			if (GameObject.scene.Contains (a.gameObject)) a.gameObject.SendMessage (message, b);
			if (GameObject.scene.Contains (b.gameObject)) b.gameObject.SendMessage (message, a);
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Component {
		public string text;
	}
}
