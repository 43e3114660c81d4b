// Stand-in for the Unity engine: the frame with its messages and coroutines, levels, saved values and input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	// Host side: the example and the tests play the engine's and the scene's part through this class.
	public static class Engine
	{
		public static string[] levels = { };
		public static Action<string> build;
		internal static double now;
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<(GameObject gameObject, double at)> doomed = new List<(GameObject, double)>();
		static readonly List<(MonoBehaviour owner, IEnumerator routine, double at)> routines = new List<(MonoBehaviour, IEnumerator, double)>();
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
		internal static int? pendingLevel;
		static Vector3? press;
		static bool release;

		public static void Reset()
		{
			scene.Clear();
			doomed.Clear();
			routines.Clear();
			now = 0;
			levels = new string[0];
			build = null;
			pendingLevel = null;
			press = null;
			release = Input.down = Input.up = false;
			Application.loadedLevel = -1;
			Application.loadedLevelName = "";
			PlayerPrefs.DeleteAll();
			GUI.draws.Clear();
			GUI.color = Color.white;
			GUI.depth = 0;
			Screen.width = 1280;
			Screen.height = 720;
		}

		public static GameObject Prefab(GameObject gameObject)
		{
			scene.Remove(gameObject);
			return gameObject;
		}

		public static void Press(Vector2 screenPoint) => press = screenPoint;
		public static void Release() => release = true;

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / 0.02f); i > 0; i--)
				Frame();
		}

		public static void Frame(float deltaTime = 0.02f)
		{
			Time.deltaTime = deltaTime;
			if (press is Vector3 point)
			{
				Input.mousePosition = point;
				Input.down = true;
			}
			Input.up = release;
			press = null;
			release = false;

			foreach (var script in Scripts())
				if (!script.started && Live(script))
				{
					script.started = true;
					Send(script, "Start");
				}
			// FixedUpdate and the physics step run exactly once per frame here, unlike Unity,
			// which runs them on a fixed timestep that can fire several times or not at all in a
			// frame.
			Each("FixedUpdate");
			Physics2D.Step(deltaTime);
			Each("Update");
			foreach (var waiting in routines.ToList())
				if (now >= waiting.at)
				{
					routines.Remove(waiting);
					Resume(waiting.owner, waiting.routine);
				}
			GUI.draws.Clear();
			Each("OnGUI");

			foreach (var due in doomed.Where(d => d.at <= now).ToList())
			{
				doomed.Remove(due);
				Remove(due.gameObject);
			}
			if (pendingLevel is int level)
			{
				pendingLevel = null;
				foreach (var gameObject in scene.ToList())
					Remove(gameObject);
				Application.loadedLevel = level;
				Application.loadedLevelName = levels[level];
				build?.Invoke(levels[level]);
				foreach (var script in Scripts())
					if (Live(script))
						Send(script, "OnLevelWasLoaded", level);
			}
			now += deltaTime;
			Input.down = Input.up = false;
		}

		static List<MonoBehaviour> Scripts() => scene.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
		internal static bool Live(Behaviour script) => script.enabled && script.gameObject.activeSelf && !script.destroyed;

		static void Each(string message)
		{
			foreach (var script in Scripts())
				if (script.started && Live(script))
					Send(script, message);
		}

		static void Remove(GameObject gameObject)
		{
			gameObject.destroyed = true;
			gameObject.components.ForEach(c => c.destroyed = true);
			scene.Remove(gameObject);
			routines.RemoveAll(r => r.owner.gameObject == gameObject);
		}

		// A message is found by name whatever its access and takes its argument or none; an IEnumerator runs as a coroutine.
		internal static void Send(MonoBehaviour script, string message, object argument = null)
		{
			var key = (script.GetType(), message);
			if (!messages.TryGetValue(key, out var method))
				messages[key] = method = key.Item1.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
				return;
			try
			{
				var result = method.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { argument });
				if (result is IEnumerator routine)
					Resume(script, routine);
			}
			catch (TargetInvocationException e)
			{
				Debug.Log(e.InnerException);
			}
		}

		// Runs a coroutine up to its next yield; it waits for game time, or for the next frame.
		internal static void Resume(MonoBehaviour owner, IEnumerator routine)
		{
			try
			{
				if (routine.MoveNext())
					routines.Add((owner, routine, now + ((routine.Current as WaitForSeconds)?.seconds ?? 0) + 1e-6));
			}
			catch (Exception e)
			{
				Debug.Log(e);
			}
		}
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; } = -1;
		public static string loadedLevelName { get; internal set; } = "";

		public static void LoadLevel(string name) => LoadLevel(Array.IndexOf(Engine.levels, name), name);
		public static void LoadLevel(int index) => LoadLevel(index, index.ToString());

		static void LoadLevel(int index, string asked)
		{
			if (index >= 0 && index < Engine.levels.Length)
				Engine.pendingLevel = index;
			else
				Debug.Log("Level '" + asked + "' couldn't be loaded because it is not in the build settings.");
		}
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		/// <summary>
		/// Values are kept only in memory and only as ints, unlike Unity, which also stores floats
		/// and strings and writes them to disk.
		/// </summary>
		public static void SetInt(string key, int value) => values[key] = value;
		public static int GetInt(string key) => values.TryGetValue(key, out var value) ? value : 0;
		public static void DeleteKey(string key) => values.Remove(key);
		public static void DeleteAll() => values.Clear();
	}

	public static class Input
	{
		internal static bool down, up;
		public static Vector3 mousePosition { get; internal set; }
		/// <summary>
		/// Only button 0 is ever down or up here, whereas Unity also reports the other mouse
		/// buttons.
		/// </summary>
		public static bool GetMouseButtonDown(int button) => button == 0 && down;
		public static bool GetMouseButtonUp(int button) => button == 0 && up;
	}
}
