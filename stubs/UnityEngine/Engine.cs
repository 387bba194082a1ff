// A stand-in for the Unity engine: the frame loop, time, input, saved prefs and scene loading.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// The host's side of the stand-in: plays one frame of the scene, or resets the whole engine.
	/// </summary>
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(MonoBehaviour target, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
		internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
		static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

		/// <summary>
		/// Plays a frame of the given length: Start once, Update, the Invokes that are due, LateUpdate,
		/// OnGUI, for the enabled scripts of the active objects. Input set for this frame then clears.
		/// </summary>
		public static void Frame(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (var load in loads.ToArray())
				load.Advance(seconds);
			Each("Start");
			Each("Update");
			foreach (var invoke in invokes.Where(i => i.due <= Time.time).OrderBy(i => i.due).ToArray())
				if (invokes.Remove(invoke))
					Call(invoke.target, invoke.method);
			Each("LateUpdate");
			GUI.labels.Clear();
			Each("OnGUI");
			Input.touches = new Touch[0];
			Input.keysDown.Clear();
		}

		public static void Reset()
		{
			objects.Clear();
			invokes.Clear();
			loads.Clear();
			started.Clear();
			PlayerPrefs.DeleteAll();
			Time.time = Time.deltaTime = 0;
			Time.timeScale = 1;
			Input.touches = new Touch[0];
			Input.keysDown.Clear();
			GUI.labels.Clear();
			Application.loadedLevelName = "";
			SystemInfo.supportsImageEffects = true;
		}

		static void Each(string method)
		{
			foreach (var script in objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToArray())
				if (script.enabled && script.gameObject.activeSelf && (method != "Start" || started.Add(script)))
					Call(script, method);
		}

		/// <summary>Calls a script's message by its exact name, public or not, when it has one.</summary>
		internal static void Call(object target, string method)
		{
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			target.GetType().GetMethod(method, flags, null, Type.EmptyTypes, null)?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}

	public static class Time
	{
		public static float deltaTime, time, timeScale = 1;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { Escape }

	public struct Touch
	{
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
	}

	public static class Input
	{
		// The host sets the touches and the keys that go down in the next frame; they clear after it.
		public static Touch[] touches = new Touch[0];
		public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
	}

	public static class PlayerPrefs
	{
		// Kept in memory for the run.
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue) { return values.TryGetValue(key, out var v) && v is int i ? i : defaultValue; }
		public static string GetString(string key, string defaultValue) { return values.TryGetValue(key, out var v) && v is string s ? s : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); }
	}

	public class AsyncOperation
	{
		readonly string sceneName;
		public float progress { get; private set; }
		public bool isDone { get; private set; }

		internal AsyncOperation(string sceneName) { this.sceneName = sceneName; }

		// Loads take one second of played time; no scene is written, so nothing is put into it.
		internal void Advance(float seconds)
		{
			progress = Math.Min(1, progress + seconds);
			if (progress < 1)
				return;
			isDone = true;
			Application.loadedLevelName = sceneName;
			Engine.loads.Remove(this);
		}
	}

	public static class Application
	{
		public static string loadedLevelName = "";

		public static AsyncOperation LoadLevelAsync(string name)
		{
			var load = new AsyncOperation(name);
			Engine.loads.Add(load);
			return load;
		}
	}
}
