// Stand-in for the Unity engine's player loop: scene loads, frames, messages found by name and
// coroutines. Host is not Unity's: it is what the host program calls in the engine's place.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal static List<GameObject> objects = new List<GameObject> ();
		internal static List<AsyncOperation> asyncLoads = new List<AsyncOperation> ();
		internal static int? pendingLoad;
		internal static double time;
		internal static HashSet<KeyCode> held = new HashSet<KeyCode> ();
		static bool building;
		internal static List<Coroutine> routines = new List<Coroutine> ();
		static Dictionary<int, Action> builders = new Dictionary<int, Action> ();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();

		/// <summary>The build index of the loaded scene.</summary>
		public static int scene = -1;
		/// <summary>Set by Application.Quit: the host ends its run.</summary>
		public static bool quit;
		/// <summary>The scene's objects, in creation order.</summary>
		public static IEnumerable<GameObject> sceneObjects { get { return objects; } }

		public static void Register (int buildIndex, Action build)
		{
			builders [buildIndex] = build;
		}

		/// <summary>Takes the object out of the scene: a prefab that Instantiate copies.</summary>
		public static void MarkAsset (GameObject go)
		{
			TakeOut (go, true);
		}

		/// <summary>Holds a key down for the next frame.</summary>
		public static void Hold (KeyCode key)
		{
			held.Add (key);
		}

		/// <summary>The physics engine's part: the mover touches the other object.</summary>
		public static void Touch (GameObject mover, GameObject other)
		{
			Collider a = mover.GetComponent<Collider> (), b = other.GetComponent<Collider> ();
			// Both messages go out without any Rigidbody, unlike Unity's physics, which sends
			// trigger and collision events only when one of the two objects has a Rigidbody.
			if (a == null || b == null)
				return;
			bool trigger = a.isTrigger || b.isTrigger;
			foreach (Component c in mover.components.ToList ())
				Send (c, trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger ? b : new Collision (other));
			foreach (Component c in other.components.ToList ())
				Send (c, trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger ? a : new Collision (mover));
		}

		public static void Frame (float dt)
		{
			AsyncOperation ready = asyncLoads.FirstOrDefault (a => a.allowSceneActivation);
			if (pendingLoad != null || ready != null)
				Open (pendingLoad ?? ready.buildIndex);
			Time.deltaTime = dt * Time.timeScale;
			time += Time.deltaTime;
			List<MonoBehaviour> live = objects.SelectMany (o => o.components).OfType<MonoBehaviour> ().ToList ();
			foreach (MonoBehaviour m in live)
				if (m.live && !m.started) {
					m.started = true;
					Send (m, "Start");
				}
			foreach (MonoBehaviour m in live)
				if (m.live && m.started)
					Send (m, "Update");
			foreach (Coroutine r in routines.ToList ())
				if (routines.Contains (r) && Ready (r.body.Current, r.until))
					Step (r);
			held.Clear ();
		}

		static void Open (int buildIndex)
		{
			foreach (AsyncOperation a in asyncLoads)
				a.isDone = a.allowSceneActivation;
			asyncLoads.Clear ();
			pendingLoad = null;
			foreach (GameObject o in objects.Where (o => o.transform.parent == null).ToList ())
				Object.Destroy (o);
			routines.Clear ();
			scene = buildIndex;
			Console.WriteLine ("scene " + buildIndex + " loaded");
			building = true;
			builders [buildIndex] ();
			building = false;
			foreach (GameObject o in objects.ToList ())
				foreach (Component c in o.components.ToList ())
					Wake (c);
		}

		// Takes the object and its children out of the scene, as assets or as destroyed.
		internal static void TakeOut (GameObject go, bool asset)
		{
			go.asset |= asset;
			go.destroyed |= !asset;
			objects.Remove (go);
			foreach (Transform child in go.transform.children)
				TakeOut (child.gameObject, asset);
		}

		// Awake (once) and OnEnable for a component that is now active and enabled.
		internal static void Wake (Component c)
		{
			if (building || c.gameObject.asset || !c.gameObject.activeInHierarchy)
				return;
			if (!c.awoken) {
				c.awoken = true;
				Send (c, "Awake");
			}
			if (c is Behaviour b && b._enabled && !b.live && b.gameObject.activeInHierarchy) {
				b.live = true;
				Send (b, "OnEnable");
			}
		}

		internal static void Wake (GameObject go)
		{
			foreach (Component c in go.components.ToList ())
				Wake (c);
			foreach (Transform child in go.transform.children.ToList ())
				Wake (child.gameObject);
		}

		internal static void Sleep (Component c)
		{
			if (c is Behaviour b && b.live) {
				b.live = false;
				Send (b, "OnDisable");
			}
		}

		// An object leaving the hierarchy: OnDisable, and its coroutines end.
		internal static void Sleep (GameObject go)
		{
			routines.RemoveAll (r => ReferenceEquals (r.owner.gameObject, go));
			foreach (Component c in go.components.ToList ())
				Sleep (c);
			foreach (Transform child in go.transform.children.ToList ())
				Sleep (child.gameObject);
		}

		internal static void Send (Component c, string name, object arg = null)
		{
			Type type = c.GetType ();
			if (!methods.TryGetValue ((type, name), out MethodInfo m))
				methods [(type, name)] = m = type.GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null)
				return;
			try {
				m.Invoke (c, m.GetParameters ().Length == 0 ? null : new [] { arg });
			} catch (Exception e) {
				Console.Error.WriteLine ((e as TargetInvocationException)?.InnerException ?? e);
			}
		}

		internal static Coroutine Run (MonoBehaviour owner, IEnumerator body)
		{
			// Starts even on an inactive object, unlike Unity, where StartCoroutine on an inactive
			// object logs an error and starts nothing.
			var r = new Coroutine { owner = owner, body = body };
			routines.Add (r);
			Step (r);
			return r;
		}

		static void Step (Coroutine r)
		{
			bool more;
			try {
				more = r.body.MoveNext ();
			} catch (Exception e) {
				Console.Error.WriteLine (e);
				more = false;
			}
			if (!more)
				routines.Remove (r);
			else if (r.body.Current is WaitForSeconds w)
				r.until = time + w.seconds;
		}

		static bool Ready (object wait, double until)
		{
			if (wait is WaitForSeconds)
				return time >= until - 1e-6;
			return !(wait is AsyncOperation a) || a.isDone;
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator body;
		internal double until;
	}

	public class AsyncOperation
	{
		internal int buildIndex;
		public bool allowSceneActivation = true;
		public bool isDone { get; internal set; }
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime;
		public static float time { get { return (float)Host.time; } }
	}

	/// <summary>
	/// Only Escape exists here; Unity's KeyCode names every key.
	/// </summary>
	public enum KeyCode { Escape }

	public static class Input
	{
		public static bool GetKey (KeyCode key)
		{
			return Host.held.Contains (key);
		}
	}

	public static class Application
	{
		public static void OpenURL (string url)
		{
			// Only prints the link; Unity hands it to the system to open.
			Console.WriteLine ("opens " + url);
		}

		public static void Quit ()
		{
			Console.WriteLine ("quits");
			Host.quit = true;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// Takes effect at the start of the next frame.
		public static void LoadScene (int sceneBuildIndex)
		{
			Host.pendingLoad = sceneBuildIndex;
		}

		public static AsyncOperation LoadSceneAsync (int sceneBuildIndex)
		{
			var op = new AsyncOperation { buildIndex = sceneBuildIndex };
			Host.asyncLoads.Add (op);
			return op;
		}
	}
}
