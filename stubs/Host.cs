// Stand-in for the Unity engine's player loop (not Unity's API): the start registers a builder per
// scene, loads a scene and runs frames, in Unity's order, with the clicks, keys and GUI input that
// it queues. Game time advances by a fixed step each frame, without waiting on the clock.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public class Control
		{
			public int number;
			public string kind;
			public Rect rect;
			public string text;
		}

		private class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public object wait;
			public int since;
			public float until;
		}

		private class Timer
		{
			public MonoBehaviour owner;
			public string method;
			public float at;
		}

		public static float step = 0.02f;
		public static string prefsFile = "PlayerPrefs.txt";
		internal static int ticks;
		internal static string levelToLoad;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly HashSet<string> keys = new HashSet<string>();
		private static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		private static readonly Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo>();
		private static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
		private static readonly List<Routine> routines = new List<Routine>();
		private static readonly List<Timer> timers = new List<Timer>();
		private static readonly Dictionary<int, string> inputs = new Dictionary<int, string>();
		private static List<Control> drawn = new List<Control>();
		private static GameObject clicked;

		public static string scene { get; private set; }

		public static IList<GameObject> Objects
		{
			get { return objects.AsReadOnly(); }
		}

		public static IList<Control> Controls { get; private set; } = new List<Control>();

		public static void Register(string name, Action build)
		{
			builders[name] = build;
		}

		// Starts the game afresh at the given scene, with game time at 0.
		public static void Boot(string name)
		{
			ticks = 0;
			keys.Clear();
			inputs.Clear();
			clicked = null;
			levelToLoad = null;
			Controls = new List<Control>();
			Load(name);
		}

		public static void Load(string name)
		{
			objects.Clear();
			started.Clear();
			routines.Clear();
			timers.Clear();
			scene = name;
			Say("scene: " + name);
			// A name never registered throws KeyNotFoundException here, after the old scene is
			// already cleared; Unity's LoadLevel logs an error instead.
			builders[name]();
		}

		// Takes an object built for the scene, and its children, out of it, as a prefab to copy.
		public static void MakePrefab(GameObject prefab)
		{
			objects.Remove(prefab);
			foreach (Transform child in prefab.transform.children)
				MakePrefab(child.gameObject);
		}

		public static void Click(GameObject target)
		{
			clicked = target;
		}

		public static void Key(string name)
		{
			keys.Add(name);
		}

		public static void Press(int control, string value)
		{
			inputs[control] = value ?? "";
		}

		public static void Frame()
		{
			bool more = true;
			while (more)
			{
				more = false;
				foreach (MonoBehaviour behaviour in Behaviours())
				{
					if (Live(behaviour) && started.Add(behaviour))
					{
						more = true;
						Send(behaviour, "Start");
					}
				}
			}
			if (clicked != null && clicked.active)
			{
				foreach (Component component in clicked.components.ToArray())
				{
					if (component is MonoBehaviour)
						Send((MonoBehaviour)component, "OnMouseUp");
				}
			}
			clicked = null;
			// As in Unity's player, the behaviour made last is updated first.
			List<MonoBehaviour> updated = Behaviours();
			updated.Reverse();
			foreach (MonoBehaviour behaviour in updated)
			{
				if (Live(behaviour) && started.Contains(behaviour))
					Send(behaviour, "Update");
			}
			foreach (Routine routine in routines.ToArray())
			{
				// A routine of an inactive object is kept here and resumes once the object is
				// active again; Unity stops an object's coroutines when it is deactivated.
				if (routine.owner.gameObject.active && Ready(routine) && !Advance(routine))
					routines.Remove(routine);
			}
			foreach (Timer timer in timers.ToArray())
			{
				if (Time.time >= timer.at)
				{
					timers.Remove(timer);
					Send(timer.owner, timer.method);
				}
			}
			drawn = new List<Control>();
			foreach (MonoBehaviour behaviour in Behaviours())
			{
				if (Live(behaviour) && started.Contains(behaviour))
					Send(behaviour, "OnGUI");
			}
			Controls = drawn;
			keys.Clear();
			inputs.Clear();
			if (levelToLoad != null)
			{
				string name = levelToLoad;
				levelToLoad = null;
				Load(name);
			}
			ticks++;
		}

		public static void Quit()
		{
			foreach (MonoBehaviour behaviour in Behaviours())
				Send(behaviour, "OnApplicationQuit");
		}

		internal static void Say(string line)
		{
			Console.WriteLine(line);
		}

		internal static string Draw(string kind, Rect rect, string text)
		{
			Control control = new Control { number = drawn.Count + 1, kind = kind, rect = rect, text = text };
			drawn.Add(control);
			string input;
			return inputs.TryGetValue(control.number, out input) ? input : null;
		}

		internal static void StartRoutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine routine = new Routine { owner = owner, body = body };
			if (Advance(routine))
				routines.Add(routine);
		}

		internal static void AddTimer(MonoBehaviour owner, string method, float delay)
		{
			timers.Add(new Timer { owner = owner, method = method, at = Time.time + delay });
		}

		private static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> found = new List<MonoBehaviour>();
			foreach (GameObject live in objects.ToArray())
			{
				foreach (Component component in live.components)
				{
					if (component is MonoBehaviour)
						found.Add((MonoBehaviour)component);
				}
			}
			return found;
		}

		private static bool Live(MonoBehaviour behaviour)
		{
			return behaviour.gameObject.active && behaviour.enabled;
		}

		// A routine waits a frame at least: for null that is all, for WaitForSeconds until the game
		// time has come, for a WWW until its answer is in.
		private static bool Ready(Routine routine)
		{
			if (routine.since == ticks)
				return false;
			if (routine.wait is WaitForSeconds)
				return Time.time >= routine.until;
			if (routine.wait is WWW)
				((WWW)routine.wait).Wait();
			return true;
		}

		private static bool Advance(Routine routine)
		{
			try
			{
				if (!routine.body.MoveNext())
					return false;
			}
			catch (Exception failure)
			{
				Say("error: " + failure);
				return false;
			}
			routine.wait = routine.body.Current;
			routine.since = ticks;
			if (routine.wait is WaitForSeconds)
				routine.until = Time.time + ((WaitForSeconds)routine.wait).seconds;
			return true;
		}

		private static void Send(MonoBehaviour behaviour, string message)
		{
			Type type = behaviour.GetType();
			string key = type.FullName + "." + message;
			MethodInfo method;
			if (!messages.TryGetValue(key, out method))
			{
				method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
				messages[key] = method;
			}
			if (method == null)
				return;
			try
			{
				object result = method.Invoke(behaviour, null);
				if (result is IEnumerator)
					StartRoutine(behaviour, (IEnumerator)result);
			}
			catch (TargetInvocationException failure)
			{
				Say("error: " + failure.InnerException);
			}
		}
	}
}
