// Stand-in for the Unity engine (Unity 4 API): objects, components and behaviours, with only the
// members that src/ calls. Engine.cs runs them frame by frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static implicit operator bool (Object o)
		{
			return !ReferenceEquals (o, null) && !o.destroyed;
		}

		public static bool operator == (Object a, Object b)
		{
			if (!a || !b)
				return !a && !b;
			return ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b)
		{
			return !(a == b);
		}

		public override string ToString ()
		{
			return name + " (" + GetType ().FullName + ")";
		}

		internal Object Copy ()
		{
			return (Object)MemberwiseClone ();
		}

		public static void Destroy (Object o)
		{
			Destroy (o, 0f);
		}

		public static void Destroy (Object o, float delay)
		{
			Engine.Destroy (o, delay);
		}

		public static Object Instantiate (Object original)
		{
			return Engine.Instantiate ((GameObject)original);
		}

		public static void DontDestroyOnLoad (Object o)
		{
			((o as Component)?.gameObject ?? (GameObject)o).kept = true;
		}

		public static T[] FindObjectsOfType<T> () where T : Object
		{
			var active = Engine.objects.Where (g => g.activeInHierarchy);
			if (typeof (T) == typeof (GameObject))
				return active.Cast<T> ().ToArray ();
			return active.SelectMany (g => g.components.OfType<T> ()).ToArray ();
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component> ();
		internal bool active = true, kept, inScene = true;
		public readonly Transform transform;

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform ();
			Attach (transform);
			Engine.objects.Add (this);
		}

		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		internal bool isKept { get { return kept || (transform.parent != null && transform.parent.gameObject.isKept); } }

		public void SetActive (bool value)
		{
			active = value;
		}

		public T GetComponent<T> () where T : Component
		{
			return components.OfType<T> ().FirstOrDefault (c => !c.destroyed);
		}

		public T AddComponent<T> () where T : Component, new()
		{
			var c = new T ();
			Attach (c);
			Engine.Awake (c);
			return c;
		}

		internal void Attach (Component c)
		{
			c.owner = this;
			components.Add (c);
		}

		public void SendMessage (string methodName)
		{
			bool received = false;
			foreach (var c in components.ToArray ())
				received |= Engine.Call (c, methodName);
			if (!received)
				Engine.Print ("[error] SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find (string name)
		{
			return Engine.objects.FirstOrDefault (g => g.name == name && g.activeInHierarchy);
		}

		public static GameObject FindWithTag (string tag)
		{
			return Engine.objects.FirstOrDefault (g => g.tag == tag && g.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } }

		public Transform transform { get { return owner.transform; } }

		public override string name { get { return owner.name; } set { owner.name = value; } }

		public T GetComponent<T> () where T : Component
		{
			return owner.GetComponent<T> ();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void Invoke (string methodName, float time)
		{
			Engine.invokes.Add (new Engine.Pending { owner = this, method = methodName, due = Time.time + time });
		}

		public void StartCoroutine (IEnumerator routine)
		{
			Engine.Step (new Engine.Routine { owner = this, steps = routine });
		}

		public static void print (object message)
		{
			Debug.Log (message);
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();
		public Vector3 position;
		public Vector3 localScale = new Vector3 (1f, 1f, 1f);

		public Transform parent {
			get { return parentTransform; }
			set {
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
			}
		}

		public Transform FindChild (string name)
		{
			return children.FirstOrDefault (t => t.gameObject && t.name == name);
		}
	}
}
