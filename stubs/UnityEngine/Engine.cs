// A plain stand-in for the Unity engine, written from what src/ calls: the scene's
// objects, and the frame that calls the game's behaviours. The start feeds it input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		class Timer { public double due; public MonoBehaviour owner; public string name; public Action run; }

		// Builds the scene of a build index; the start sets it.
		public static Action<int> buildScene;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		public static readonly List<Component> components = new List<Component>();
		// What the last frame's OnGUI calls drew, one line each.
		public static readonly List<string> drawn = new List<string>();
		// This frame's input: the key held, the finger's point from the bottom-left, and
		// whether the key or touch began on this frame.
		public static KeyCode key;
		public static Vector2? touch;
		public static bool began;
		internal static double time;
		internal static bool running;
		public static bool loaded, quit;
		internal static bool touchUsed;
		internal static int pendingLevel = -1;
		static readonly List<Timer> timers = new List<Timer>();
		static readonly List<(double due, GameObject obj)> destroys = new List<(double, GameObject)>();

		public static void Frame()
		{
			Time.deltaTime = Time.timeScale / 60f;
			time += Time.deltaTime;
			running = true;
			loaded = false;
			var behaviours = components.OfType<MonoBehaviour>().ToList();
			foreach (var b in behaviours)
				if (Live(b) && !b.awoken) { b.awoken = true; Call(b, "Awake"); }
			foreach (var b in behaviours)
				if (Live(b) && !b.started) { b.started = true; Call(b, "Start"); }
			foreach (var b in behaviours)
				if (Live(b)) Call(b, "Update");
			foreach (var t in timers.Where(t => t.due <= time + 1e-4).OrderBy(t => t.due).ToList())
			{
				timers.Remove(t);
				if (!t.owner.gameObject.destroyed) t.run();
			}
			drawn.Clear();
			touchUsed = false;
			foreach (var b in behaviours)
				if (Live(b)) Call(b, "OnGUI");
			foreach (var d in destroys.Where(d => d.due <= time + 1e-4).ToList())
			{
				destroys.Remove(d);
				Remove(d.obj);
			}
			running = false;
			if (pendingLevel >= 0) Load(pendingLevel);
		}

		// Replaces the scene with the one built for that index.
		public static void Load(int level)
		{
			objects.Clear();
			components.Clear();
			timers.Clear();
			destroys.Clear();
			pendingLevel = -1;
			Application.loadedLevel = level;
			buildScene(level);
			loaded = true;
		}

		static bool Live(MonoBehaviour b) => b.enabled && !b.gameObject.destroyed && b.gameObject.activeInHierarchy;

		internal static void Call(MonoBehaviour b, string method) =>
			b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)
				?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, null, null);

		internal static void After(float seconds, MonoBehaviour owner, Action run, string name = null) =>
			timers.Add(new Timer { due = time + seconds, owner = owner, name = name, run = run });

		internal static bool Pending(MonoBehaviour owner, string name) => timers.Any(t => t.owner == owner && t.name == name);

		internal static void Cancel(MonoBehaviour owner, string name) => timers.RemoveAll(t => t.owner == owner && t.name == name);

		internal static void Step(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext())
				After((routine.Current as WaitForSeconds)?.seconds ?? 0f, owner, () => Step(owner, routine));
		}

		internal static void Destroy(GameObject obj, float seconds) => destroys.Add((time + seconds, obj));

		static void Remove(GameObject obj)
		{
			if (obj.destroyed) return;
			Console.WriteLine("destroy " + obj.name);
			obj.transform.parent = null;
			Forget(obj);
		}

		static void Forget(GameObject obj)
		{
			obj.destroyed = true;
			objects.Remove(obj);
			components.RemoveAll(c => c.gameObject == obj);
			foreach (var child in obj.transform.children.ToList()) Forget(child.gameObject);
		}
	}
}
