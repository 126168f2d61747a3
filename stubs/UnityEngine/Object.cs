// Stand-in for the Unity engine, which can't run here and isn't rebuilt: a plain object tree with
// components and messages. Only what src calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// A destroyed object equals null, as in Unity.
		public static bool operator == (Object a, Object b)
		{
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b)
		{
			return !(a == b);
		}

		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = Copy (original, null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Host.Wake (copy);
			return copy;
		}

		static GameObject Copy (GameObject original, Transform parent)
		{
			var copy = new GameObject (parent == null ? original.name + "(Clone)" : original.name);
			copy.tag = original.tag;
			copy.active = original.active;
			copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.rotation = original.transform.rotation;
			foreach (Component c in original.components.Skip (1)) {
				Component n = copy.Add (c.GetType ());
				// Every field is copied, private ones too, and a reference into the original's
				// hierarchy keeps pointing at the original; Unity's Instantiate copies serialized
				// fields and points such references at the copies.
				for (Type t = c.GetType (); t != typeof (Component) && t != typeof (Behaviour) && t != typeof (MonoBehaviour); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						f.SetValue (n, f.GetValue (c));
				if (c is Behaviour b)
					((Behaviour)n)._enabled = b._enabled;
			}
			foreach (Transform child in original.transform.children)
				Copy (child.gameObject, copy.transform);
			return copy;
		}

		public static void Destroy (Object obj)
		{
			// Takes effect at once, unlike Unity's Destroy, which waits until after the current
			// Update loop.
			if (obj is GameObject go) {
				Host.Sleep (go);
				go.transform.parent = null;
				Host.TakeOut (go, false);
			} else if (obj is Component c) {
				Host.Sleep (c);
				c.gameObject.components.Remove (c);
			}
			obj.destroyed = true;
		}

		public static void DestroyImmediate (Object obj)
		{
			Destroy (obj);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool active = true, asset;
		internal List<Component> components = new List<Component> ();
		public Transform transform { get; private set; }

		public GameObject (string name)
		{
			this.name = name;
			transform = (Transform)Add (typeof (Transform));
			Host.objects.Add (this);
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy {
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			// A destroyed object throws when used, as in Unity.
			if (destroyed)
				throw new InvalidOperationException (name + " has been destroyed and can't be used.");
			if (active == value)
				return;
			active = value;
			if (value)
				Host.Wake (this);
			else
				Host.Sleep (this);
		}

		internal Component Add (Type type)
		{
			var c = (Component)Activator.CreateInstance (type);
			c.gameObject = this;
			c.name = name;
			components.Add (c);
			return c;
		}

		public T AddComponent<T> () where T : Component
		{
			Component c = Add (typeof (T));
			Host.Wake (c);
			return (T)c;
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public bool CompareTag (string tag)
		{
			return this.tag == tag;
		}

		public void SendMessage (string methodName, object value)
		{
			// A message that no component takes is dropped silently, unlike Unity's SendMessage,
			// which by default logs an error.
			foreach (Component c in components.ToList ())
				Host.Send (c, methodName, value);
		}

		public static GameObject Find (string name)
		{
			return Host.objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			// A tag that is not defined gives an empty array, unlike Unity, which throws.
			return Host.objects.Where (o => o.tag == tag && o.activeInHierarchy).ToArray ();
		}
	}

	public class Component : Object
	{
		internal bool awoken;
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component
	{
		internal bool _enabled = true, live;

		public bool enabled {
			get { return _enabled; }
			set {
				_enabled = value;
				if (value)
					Host.Wake (this);
				else
					Host.Sleep (this);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public Coroutine StartCoroutine (IEnumerator routine)
		{
			return Host.Run (this, routine);
		}

		public void StopCoroutine (Coroutine routine)
		{
			Host.routines.Remove (routine);
		}

		public void StopAllCoroutines ()
		{
			Host.routines.RemoveAll (r => ReferenceEquals (r.owner, this));
		}

		// The player's log: standard error, so that standard output stays the screen.
		public static void print (object message)
		{
			Console.Error.WriteLine (message);
		}
	}

	public class Transform : Component
	{
		Transform _parent;
		internal List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;

		public Quaternion localRotation { get { return rotation; } set { rotation = value; } }
		public int childCount { get { return children.Count; } }

		public Vector3 position {
			// Parent rotation and scale are ignored, unlike Unity's Transform.
			get { return _parent == null ? localPosition : _parent.position + localPosition; }
			set { localPosition = _parent == null ? value : value - _parent.position; }
		}

		// Keeps the world position, as Unity's does.
		public Transform parent {
			get { return _parent; }
			set {
				Vector3 p = position;
				_parent?.children.Remove (this);
				_parent = value;
				_parent?.children.Add (this);
				position = p;
			}
		}

		public Transform GetChild (int index)
		{
			return children [index];
		}

		public void Translate (float x, float y, float z)
		{
			position = position + new Vector3 (x, y, z);
		}

		public void Rotate (float x, float y, float z)
		{
			const float rad = (float)Math.PI / 180;
			rotation = Quaternion.From (rotation.q * System.Numerics.Quaternion.CreateFromYawPitchRoll (y * rad, x * rad, z * rad));
		}
	}
}
