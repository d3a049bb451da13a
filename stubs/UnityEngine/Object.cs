// Stand-in for the Unity engine (UnityEngine.dll): objects, components and their messages, only the
// members the game's scripts call. EngineHost (Host.cs) is the host's side.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>
		/// Only a null reference is false here, unlike Unity, where a destroyed object also
		/// compares as false.
		/// </summary>
		public static implicit operator bool (Object o)
		{
			return (object)o != null;
		}

		// A copy of a prefab (or of a scene object) put into the current scene.
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be copied here; passing a component throws an
			// InvalidCastException, unlike Unity, which copies the component's whole object.
			GameObject copy = ((GameObject)original).Copy (null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			EngineHost.Refresh (copy);
			return copy;
		}

		public static T FindObjectOfType<T> () where T : Object
		{
			return (T)FindObjectOfType (typeof(T));
		}

		public static Object FindObjectOfType (Type type)
		{
			foreach (GameObject go in EngineHost.Objects ())
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (type.IsInstanceOfType (c))
							return c;
			return null;
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component> ();
		internal bool activeSelf = true;
		internal bool isPrefab, dropped;

		/// <summary>
		/// Any string is accepted as a tag here, unlike Unity, which throws for a tag that is not
		/// defined.
		/// </summary>
		public string tag { get; set; }
		public Transform transform { get; private set; }

		public GameObject (string name)
		{
			this.name = name;
			tag = "Untagged";
			transform = new Transform { gameObject = this };
			components.Add (transform);
			EngineHost.Add (this);
		}

		internal bool activeInHierarchy {
			get { return activeSelf && !isPrefab && !dropped && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			activeSelf = value;
			EngineHost.Refresh (this);
		}

		public T GetComponent<T> () where T : Component
		{
			foreach (Component c in components)
				if (c is T)
					return (T)c;
			return null;
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			EngineHost.Refresh (this);
			return c;
		}

		/// <summary>
		/// Matches the exact name only, unlike Unity, where a name with slashes is read as a path
		/// through the hierarchy.
		/// </summary>
		public static GameObject Find (string name)
		{
			foreach (GameObject go in EngineHost.Objects ())
				if (go.name == name && go.activeInHierarchy)
					return go;
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			List<GameObject> found = new List<GameObject> ();
			foreach (GameObject go in EngineHost.Objects ())
				if (go.tag == tag && go.activeInHierarchy)
					found.Add (go);
			return found.ToArray ();
		}

		internal GameObject Copy (Transform parent)
		{
			GameObject copy = new GameObject (name);
			copy.tag = tag;
			copy.activeSelf = activeSelf;
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			copy.transform.localScale = transform.localScale;
			foreach (Component c in components)
				if (!(c is Transform))
					copy.components.Add (c.CopyTo (copy));
			foreach (Transform child in transform.children.ToArray ())
				child.gameObject.Copy (copy.transform);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}

		public T[] GetComponentsInChildren<T> () where T : Component
		{
			List<T> found = new List<T> ();
			Collect (transform, found);
			return found.ToArray ();
		}

		static void Collect<T> (Transform t, List<T> found) where T : Component
		{
			if (!t.gameObject.activeInHierarchy)
				return;
			foreach (Component c in t.gameObject.components)
				if (c is T)
					found.Add ((T)c);
			foreach (Transform child in t.children)
				Collect (child, found);
		}

		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public Animation animation { get { return GetComponent<Animation> (); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem> (); } }

		internal virtual Component CopyTo (GameObject owner)
		{
			// A shallow copy: fields that refer to other objects or components still point to the
			// originals, unlike Unity's Instantiate, which redirects references within the copied
			// hierarchy to the copies.
			Component c = (Component)MemberwiseClone ();
			c.gameObject = owner;
			return c;
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		internal bool awake, started, live;

		public bool enabled {
			get { return isEnabled; }
			set { isEnabled = value; if (gameObject != null) EngineHost.Refresh (gameObject); }
		}

		internal override Component CopyTo (GameObject owner)
		{
			Behaviour b = (Behaviour)base.CopyTo (owner);
			b.awake = b.started = b.live = false;
			return b;
		}

		static Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo> ();

		// Unity calls its messages on private methods too.
		internal void Send (string message)
		{
			MethodInfo m;
			string key = GetType ().FullName + "." + message;
			if (!messages.TryGetValue (key, out m)) {
				m = GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
				messages [key] = m;
			}
			if (m != null)
				Call (m);
		}

		internal object Call (MethodInfo m)
		{
			try {
				return m.Invoke (this, null);
			} catch (TargetInvocationException e) {
				EngineHost.LogException (e.InnerException, GetType ().Name + "." + m.Name);
				return null;
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		class Routine
		{
			public IEnumerator steps;
			public double resumeAt;
			public int frame;
		}

		class Repeat
		{
			public MethodInfo method;
			public double nextAt;
			public float rate;
		}

		List<Routine> routines = new List<Routine> ();
		List<Repeat> repeats = new List<Repeat> ();

		internal override Component CopyTo (GameObject owner)
		{
			MonoBehaviour b = (MonoBehaviour)base.CopyTo (owner);
			b.routines = new List<Routine> ();
			b.repeats = new List<Repeat> ();
			return b;
		}

		MethodInfo Method (string methodName)
		{
			return GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		}

		public void StartCoroutine (IEnumerator routine)
		{
			Routine r = new Routine { steps = routine, frame = EngineHost.frame };
			if (Step (r))
				routines.Add (r);
		}

		public void StartCoroutine (string methodName)
		{
			StartCoroutine ((IEnumerator)Call (Method (methodName)));
		}

		public void StopAllCoroutines ()
		{
			routines.Clear ();
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate)
		{
			repeats.Add (new Repeat { method = Method (methodName), nextAt = Time.sinceLoad + time, rate = repeatRate });
		}

		// Runs a coroutine to its next yield; false once it has ended.
		bool Step (Routine r)
		{
			try {
				if (!r.steps.MoveNext ())
					return false;
			} catch (Exception e) {
				EngineHost.LogException (e, GetType ().Name + " coroutine");
				return false;
			}
			WaitForSeconds wait = r.steps.Current as WaitForSeconds;
			r.resumeAt = Time.sinceLoad + (wait == null ? 0 : wait.seconds);
			r.frame = EngineHost.frame;
			return true;
		}

		internal void RunTimed ()
		{
			foreach (Routine r in routines.ToArray ())
				if (live && r.frame < EngineHost.frame && Time.sinceLoad >= r.resumeAt && !Step (r))
					routines.Remove (r);
			foreach (Repeat r in repeats.ToArray ())
				while (live && repeats.Contains (r) && Time.sinceLoad >= r.nextAt) {
					r.nextAt += r.rate;
					Call (r.method);
				}
		}

		// Deactivating the object ends its coroutines and invokes, as in Unity.
		internal void StopTimed ()
		{
			routines.Clear ();
			repeats.Clear ();
		}
	}

	public sealed class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	[AttributeUsage (AttributeTargets.Field | AttributeTargets.Property)]
	public sealed class HideInInspector : Attribute
	{
	}

	[AttributeUsage (AttributeTargets.Class)]
	public sealed class RequireComponent : Attribute
	{
		/// <summary>
		/// The type is ignored, so AddComponent does not add the required component, unlike Unity,
		/// which adds it.
		/// </summary>
		public RequireComponent (Type type)
		{
		}
	}
}
