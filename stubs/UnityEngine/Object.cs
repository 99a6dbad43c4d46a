// A stand-in for the Unity engine: objects, game objects, components and their lookups.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Unlike Unity, == is not overloaded here, so a destroyed object still differs from null and
	/// only the bool test sees it as gone.
	/// </summary>
	public class Object
	{
		static int lastId;
		internal readonly int id = ++lastId;
		internal bool destroyed;
		public string name;

		// False when null or destroyed, as Unity's objects are.
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

		// Takes effect at the end of the frame.
		public static void Destroy(Object obj) { if (obj) PlayerLoop.destroyQueue.Add(obj); }

		public static void DestroyObject(Object obj) { Destroy(obj); }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.Root().kept = true;
		}

		// Builds a new object from a prefab that Resources holds, placed at the position given.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject prefab = original as GameObject;
			// Only prefabs made by GameObject.Prefab can be cloned; Unity also clones scene
			// objects and components.
			if (prefab == null || prefab.build == null)
				throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject go = new GameObject(prefab.name + "(Clone)");
			go.transform.position = position;
			go.transform.rotation = rotation;
			prefab.build(go);
			return go;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			foreach (GameObject go in PlayerLoop.Objects)
			{
				T c = go.GetComponent<T>();
				if (c != null) return c;
			}
			return null;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal Action<GameObject> build;
		internal bool kept;
		bool active = true;

		public Transform transform { get; }

		public GameObject(string name) : this(name, true) { }

		GameObject(string name, bool inScene)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			if (inScene) PlayerLoop.objects.Add(this);
		}

		// Host side: a prefab kept by Resources, built anew by each Instantiate.
		public static GameObject Prefab(string name, Action<GameObject> build)
		{
			return new GameObject(name, false) { build = build };
		}

		public bool activeInHierarchy
		{
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Only the flag changes; Unity also sends OnEnable or OnDisable.
		/// </summary>
		public void SetActive(bool value) { active = value; }

		internal GameObject Root()
		{
			return transform.parent == null ? this : transform.parent.gameObject.Root();
		}

		// Awake is sent at once.
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type componentType)
		{
			Component c = (Component)Activator.CreateInstance(componentType);
			c.gameObject = this;
			components.Add(c);
			// Only Awake is sent; Unity also sends OnEnable.
			PlayerLoop.Send(c, "Awake");
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T t && !c.destroyed) return t;
			return default(T);
		}

		public T[] GetComponents<T>()
		{
			List<T> found = new List<T>();
			foreach (Component c in components)
				if (c is T t && !c.destroyed) found.Add(t);
			return found.ToArray();
		}

		// Itself first, then its children depth-first; active ones only.
		public T[] GetComponentsInChildren<T>()
		{
			List<T> found = new List<T>();
			Collect(found);
			return found.ToArray();
		}

		void Collect<T>(List<T> found)
		{
			if (!activeInHierarchy) return;
			found.AddRange(GetComponents<T>());
			foreach (Transform child in transform.children) child.gameObject.Collect(found);
		}

		public T GetComponentInChildren<T>()
		{
			T[] found = GetComponentsInChildren<T>();
			return found.Length > 0 ? found[0] : default(T);
		}

		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				T c = t.gameObject.GetComponent<T>();
				if (c != null) return c;
			}
			return default(T);
		}

		// Active objects only.
		public static GameObject Find(string name)
		{
			// Only a whole name matches; Unity also accepts a path with slashes.
			foreach (GameObject go in PlayerLoop.Objects)
				if (go.name == name) return go;
			return null;
		}

		// To every component that has the method.
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component c in components.ToArray())
				if (!c.destroyed) PlayerLoop.Send(c, methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
		public T GetComponentInParent<T>() { return gameObject.GetComponentInParent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		// Runs the body at once up to its first yield.
		public void StartCoroutine(IEnumerator routine)
		{
			PlayerLoop.Resume(new PlayerLoop.Coroutine { owner = this, routine = routine });
		}

		public static void print(object message) { Console.WriteLine(message); }
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation = Quaternion.identity;

		public Transform parent { get; private set; }

		// Host side: the scene's and prefabs' hierarchy.
		public void SetParent(Transform value)
		{
			if (parent != null) parent.children.Remove(this);
			parent = value;
			if (parent != null) parent.children.Add(this);
		}

		// A child's position is its parent's plus its local position scaled by the parent's scale.
		public Vector3 position
		{
			// Rotation is ignored, unlike Unity, which rotates a child's offset with its parent.
			get { return parent == null ? localPosition : parent.position + Vector3.Scale(localPosition, parent.localScale); }
			set
			{
				if (parent == null) { localPosition = value; return; }
				Vector3 p = parent.position, s = parent.localScale;
				localPosition = new Vector3((value.x - p.x) / s.x, (value.y - p.y) / s.y, (value.z - p.z) / s.z);
			}
		}
	}
}
