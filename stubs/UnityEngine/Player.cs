// Stand-in for Unity's engine (UnityEngine), part four: the player loop and its statics (Time,
// Application, Input, Screen, Debug, WaitForSeconds). Time is simulated in frames of 1/30 s. A frame:
// Start for behaviours not yet started, Update, coroutines, OnGUI, then due Destroy calls, then a
// pending LoadLevel. The host (examples/Play) starts the game and drives its frames through Player.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	internal static class Player
	{
		internal const float FrameTime = 1f / 30;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<string> gui = new List<string>();
		internal static string clicked;
		internal static int frame;

		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<(Object target, double at)> doomed = new List<(Object, double)>();
		static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();
		static Action<int> buildLevel;
		static int pendingLevel = -1;

		internal static double Clock { get { return frame * (double)FrameTime; } }

		// Starts the game: the host builds each level that is loaded, level 0 first.
		internal static void Start(Action<int> builder)
		{
			buildLevel = builder;
			LoadLevel(0);
		}

		internal static void Frame()
		{
			frame++;
			foreach (MonoBehaviour behaviour in Behaviours())
				if (!behaviour.started && behaviour.enabled && !behaviour.destroyed)
				{
					behaviour.started = true;
					Call(behaviour, "Start", null);
				}
			foreach (MonoBehaviour behaviour in Behaviours())
				if (behaviour.started && behaviour.enabled && !behaviour.destroyed)
					Call(behaviour, "Update", null);
			foreach (Routine routine in routines.ToArray())
				if (!routine.done && !routine.owner.destroyed && routine.frame < frame && Clock + 1e-6 >= routine.wakeAt)
					routine.Step();
			routines.RemoveAll(routine => routine.done || routine.owner.destroyed);
			gui.Clear();
			foreach (MonoBehaviour behaviour in Behaviours())
				if (behaviour.started && behaviour.enabled && !behaviour.destroyed)
					Call(behaviour, "OnGUI", null);
			clicked = null;
			foreach (var due in doomed.Where(due => due.at <= Clock + 1e-6).ToArray())
			{
				doomed.Remove(due);
				Remove(due.target);
			}
			if (pendingLevel >= 0)
			{
				int level = pendingLevel;
				pendingLevel = -1;
				LoadLevel(level);
			}
		}

		internal static GameObject Find(string name)
		{
			return objects.FirstOrDefault(go => go.name == name);
		}

		// Calls the method on each live behaviour of the object that has it; false if none has.
		internal static bool Send(GameObject go, string message, object value)
		{
			bool received = false;
			foreach (MonoBehaviour behaviour in go.components.OfType<MonoBehaviour>().ToArray())
				if (!behaviour.destroyed && Call(behaviour, message, value))
					received = true;
			return received;
		}

		internal static bool Call(MonoBehaviour behaviour, string message, object value)
		{
			MethodInfo method = Method(behaviour.GetType(), message, value != null);
			if (method == null)
				return false;
			try
			{
				method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new[] { value });
			}
			catch (Exception e)
			{
				Report(e is TargetInvocationException ? e.InnerException : e);
			}
			return true;
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine routine = new Routine { owner = owner, body = body };
			routines.Add(routine);
			routine.Step();
		}

		internal static void Destroy(Object target, float t)
		{
			doomed.Add((target, Clock + t));
		}

		internal static void LoadLevel(int level)
		{
			foreach (GameObject go in objects.ToArray())
				if (!Kept(go))
					Remove(go);
			Application.loadedLevel = level;
			Debug.Log("level " + level);
			buildLevel(level);
		}

		internal static void RequestLevel(int level)
		{
			pendingLevel = level;
		}

		static bool Kept(GameObject go)
		{
			return go.kept || go.transform.parent != null && Kept(go.transform.parent.gameObject);
		}

		static void Remove(Object target)
		{
			if (target.destroyed)
				return;
			target.destroyed = true;
			if (target is Component component)
			{
				component.gameObject.components.Remove(component);
				return;
			}
			GameObject go = (GameObject)target;
			objects.Remove(go);
			foreach (Component part in go.components)
				part.destroyed = true;
			foreach (Transform child in go.transform.children.ToArray())
				Remove(child.gameObject);
			go.transform.parent?.children.Remove(go.transform);
		}

		static MonoBehaviour[] Behaviours()
		{
			return objects.ToArray().SelectMany(go => go.components.OfType<MonoBehaviour>()).ToArray();
		}

		static MethodInfo Method(Type type, string name, bool withValue)
		{
			if (!methods.TryGetValue((type, name, withValue), out MethodInfo method))
			{
				method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.Where(candidate => candidate.Name == name && candidate.GetParameters().Length <= 1)
					.OrderBy(candidate => candidate.GetParameters().Length == (withValue ? 1 : 0) ? 0 : 1)
					.FirstOrDefault();
				methods[(type, name, withValue)] = method;
			}
			return method;
		}

		// A script's exception is logged and the frame goes on, as in Unity.
		static void Report(Exception e)
		{
			Debug.Log(e.GetType().Name + ": " + e.Message);
		}

		sealed class Routine
		{
			internal MonoBehaviour owner;
			internal IEnumerator body;
			internal double wakeAt;
			internal int frame;
			internal bool done;

			internal void Step()
			{
				frame = Player.frame;
				try
				{
					done = !body.MoveNext();
				}
				catch (Exception e)
				{
					Report(e);
					done = true;
				}
				WaitForSeconds wait = done ? null : body.Current as WaitForSeconds;
				wakeAt = Clock + (wait == null ? 0 : wait.seconds);
			}
		}
	}

	public static class Time
	{
		public static float deltaTime { get { return Player.FrameTime; } }
		public static float time { get { return (float)Player.Clock; } }
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		// The level is loaded at the end of the frame.
		public static void LoadLevel(int index)
		{
			Player.RequestLevel(index);
		}

		/// <summary>
		/// Only logs the address, where Unity opens it in the system's browser.
		/// </summary>
		public static void OpenURL(string url)
		{
			Debug.Log("open " + url);
		}
	}

	/// <summary>
	/// Only two of Unity's key codes are defined here.
	/// </summary>
	public enum KeyCode
	{
		None,
		Escape
	}

	/// <summary>
	/// At most one key can read as down, the one the host puts in held, where Unity reports each
	/// key on its own.
	/// </summary>
	public static class Input
	{
		internal static KeyCode held;

		public static Vector3 mousePosition { get; internal set; }

		public static bool GetKey(KeyCode key)
		{
			return key != KeyCode.None && key == held;
		}
	}

	public static class Screen
	{
		/// <summary>
		/// A plain flag that hides nothing, unlike Unity, where setting it false hides the system
		/// cursor.
		/// </summary>
		public static bool showCursor { get; set; } = true;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
}
