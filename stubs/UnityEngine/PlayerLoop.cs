// A stand-in for the Unity engine: the player loop, messages, coroutines, time, input,
// Application and Resources. The host drives it with PlayerLoop.Frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		internal class Coroutine
		{
			public MonoBehaviour owner;
			public IEnumerator routine;
			public double resumeAt;
			public int frame;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static double time, unscaledTime;
		static int frameCount;

		// Host side: the live objects of the scene that are active.
		public static IEnumerable<GameObject> Objects
		{
			get { return objects.Where(go => go.activeInHierarchy).ToList(); }
		}

		// Host side: forgets every object, asset, scene and timer, as a new start of the game.
		public static void Reset()
		{
			objects.Clear();
			destroyQueue.Clear();
			coroutines.Clear();
			Physics2D.pairs.Clear();
			Resources.assets.Clear();
			Application.scenes.Clear();
			Application.pendingLevel = null;
			Application.HasQuit = false;
			Input.Reset();
			Time.timeScale = 1;
			time = unscaledTime = 0;
		}

		// Host side: runs frames for the seconds given (at least one).
		public static void Run(float seconds)
		{
			do Frame(); while ((seconds -= 0.02f) > 0.0001f && !Application.HasQuit);
		}

		// Host side: one frame of 0.02 s.
		public static void Frame()
		{
			frameCount++;
			time += Time.deltaTime;
			unscaledTime += 0.02;

			bool any = true;
			while (any)
			{
				any = false;
				foreach (MonoBehaviour mb in Behaviours())
				{
					if (mb.started || !Alive(mb)) continue;
					mb.started = any = true;
					Send(mb, "Start");
				}
			}
			if (Time.timeScale != 0)
			{
				Call("FixedUpdate");
				Physics2D.Step();
			}
			Call("Update");

			foreach (Coroutine co in coroutines.ToArray())
			{
				if (!Alive(co.owner)) coroutines.Remove(co);
				else if (co.frame < frameCount && time + 1e-6 >= co.resumeAt) Resume(co);
			}
			foreach (GameObject go in Objects)
				foreach (Animator a in go.GetComponents<Animator>()) a.Advance(Time.deltaTime);
			Input.EndFrame();

			foreach (Object o in destroyQueue.ToArray()) Kill(o);
			destroyQueue.Clear();

			if (Application.pendingLevel != null)
			{
				string level = Application.pendingLevel;
				Application.pendingLevel = null;
				foreach (GameObject go in objects.ToArray())
					if (!go.Root().kept) Kill(go);
				if (Application.scenes.TryGetValue(level, out Action build)) build();
				else Console.Error.WriteLine("Scene '" + level + "' couldn't be loaded.");
			}
		}

		static bool Alive(Component c) { return c && c.gameObject.activeInHierarchy; }

		static List<MonoBehaviour> Behaviours()
		{
			return Objects.SelectMany(go => go.GetComponents<MonoBehaviour>()).ToList();
		}

		// To the started scripts of active objects.
		static void Call(string message)
		{
			foreach (MonoBehaviour mb in Behaviours())
				if (mb.started && Alive(mb)) Send(mb, message);
		}

		static void Kill(Object o)
		{
			o.destroyed = true;
			if (o is Component c)
			{
				c.gameObject.components.Remove(c);
				return;
			}
			GameObject go = (GameObject)o;
			objects.Remove(go);
			foreach (Component part in go.components) part.destroyed = true;
			foreach (Transform child in go.transform.children.ToArray()) Kill(child.gameObject);
		}

		internal static void Resume(Coroutine co)
		{
			try
			{
				if (!co.routine.MoveNext())
				{
					coroutines.Remove(co);
					return;
				}
			}
			catch (Exception e)
			{
				Report(e);
				coroutines.Remove(co);
				return;
			}
			WaitForSeconds wait = co.routine.Current as WaitForSeconds;
			co.resumeAt = time + (wait == null ? 0 : wait.seconds);
			co.frame = frameCount;
			if (!coroutines.Contains(co)) coroutines.Add(co);
		}

		// A message is found on the script's most derived class first, then its bases, whatever its access.
		internal static void Send(Component c, string name, object value = null)
		{
			if (!(c is MonoBehaviour)) return;
			if (!methods.TryGetValue((c.GetType(), name), out MethodInfo m))
			{
				for (Type t = c.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = t.GetMethod(name, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				methods[(c.GetType(), name)] = m;
			}
			if (m == null) return;
			try
			{
				m.Invoke(c, m.GetParameters().Length == 0 ? null : new object[] { value });
			}
			catch (TargetInvocationException e)
			{
				Report(e.InnerException);
			}
		}

		// As Unity's console: the error is written and the game goes on (also host side).
		public static void Report(Exception e)
		{
			string where = (e.StackTrace ?? "").Split('\n')[0].Trim();
			Console.Error.WriteLine(e.GetType().Name + ": " + e.Message + " " + where);
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get { return 0.02f * timeScale; } }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public enum KeyCode { Space, LeftArrow, RightArrow }

	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> up = new HashSet<KeyCode>();

		// Host side: a key pressed or released before the next frame.
		public static void SetKey(KeyCode key, bool pressed)
		{
			if (pressed && held.Add(key)) down.Add(key);
			if (!pressed && held.Remove(key)) up.Add(key);
		}

		public static float GetAxis(string axisName)
		{
			if (axisName != "Horizontal") throw new ArgumentException("Input Axis " + axisName + " is not setup.");
			return (held.Contains(KeyCode.RightArrow) ? 1 : 0) - (held.Contains(KeyCode.LeftArrow) ? 1 : 0);
		}

		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }

		internal static void EndFrame() { down.Clear(); up.Clear(); }
		internal static void Reset() { held.Clear(); EndFrame(); }
	}

	public static class Application
	{
		internal static string pendingLevel;

		// Host side: the builder of each scene, by name.
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();

		// Host side: true once Quit was called.
		public static bool HasQuit { get; internal set; }

		public static string persistentDataPath = ".";

		// Loaded at the end of the frame.
		public static void LoadLevel(string name) { pendingLevel = name; }

		public static void Quit()
		{
			if (HasQuit) return;
			foreach (GameObject go in PlayerLoop.objects.ToArray()) go.SendMessage("OnApplicationQuit");
			HasQuit = true;
		}

		// No browser is opened: the address is printed.
		public static void OpenURL(string url) { Console.WriteLine("Opened URL: " + url); }
	}

	public static class Resources
	{
		internal static readonly Dictionary<string, List<Object>> assets = new Dictionary<string, List<Object>>();

		// Host side: registers an asset under its path.
		public static void Add(string path, Object asset)
		{
			if (!assets.ContainsKey(path)) assets[path] = new List<Object>();
			assets[path].Add(asset);
		}

		public static Object Load(string path) { return Load(path, typeof(Object)); }

		// Null for a missing asset, as in Unity.
		public static Object Load(string path, Type systemTypeInstance)
		{
			if (!assets.TryGetValue(path, out List<Object> list)) return null;
			return list.FirstOrDefault(systemTypeInstance.IsInstanceOfType);
		}
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		// The maximum is excluded.
		public static int Range(int min, int max) { return random.Next(min, max); }

		// The maximum is included.
		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
	}
}
