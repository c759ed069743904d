// Stand-in for the Unity engine's static services (UnityEngine): input, saved values, log, levels,
// random numbers and time. Saved values live in memory only.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode { None, X }

	/// <summary>Reads what the host holds; a key down lasts one frame.</summary>
	public static class Input
	{
		static readonly Dictionary<string, float> held = new Dictionary<string, float>();
		static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();

		public static void Hold(string input, float value) { held[input] = value; }

		public static void Press(KeyCode key) { pressed.Add(key); }

		internal static void NextFrame()
		{
			down.Clear();
			down.UnionWith(pressed);
			pressed.Clear();
		}

		internal static void Clear()
		{
			held.Clear();
			pressed.Clear();
			down.Clear();
		}

		/// <summary>
		/// An axis or button that was never held reads as 0, unlike Unity, which throws for one not
		/// set up in its input settings.
		/// </summary>
		public static float GetAxis(string axisName) { return held.TryGetValue(axisName, out float v) ? v : 0; }

		public static bool GetButton(string buttonName) { return GetAxis(buttonName) != 0; }

		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
	}

	public static class PlayerPrefs
	{
		static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();

		/// <summary>Every saved key and value (the host's view).</summary>
		public static IEnumerable<KeyValuePair<string, object>> All { get { return values; } }

		static T Get<T>(string key, T missing) { return values.TryGetValue(key, out object v) && v is T t ? t : missing; }

		public static int GetInt(string key) { return Get(key, 0); }
		public static float GetFloat(string key) { return Get(key, 0f); }
		public static string GetString(string key) { return Get(key, ""); }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Debug
	{
		static void Write(string kind, object message)
		{
			string line = kind + (message + "").Replace("\n", " ");
			Engine.Log.Add(line);
			Engine.Output?.Invoke(line);
		}

		public static void Log(object message) { Write("", message); }
		public static void LogWarning(object message) { Write("Warning: ", message); }
		public static void LogError(object message) { Write("Error: ", message); }
	}

	/// <summary>There are no scene files: loading a level records its index and logs it.</summary>
	public static class Application
	{
		public static int loadedLevel;

		public static void LoadLevel(int index)
		{
			loadedLevel = index;
			Debug.Log("Application.LoadLevel(" + index + ")");
		}
	}

	public static class Random
	{
		static System.Random generator = new System.Random();

		/// <summary>
		/// A seed gives System.Random's sequence, not Unity's.
		/// </summary>
		public static void InitState(int seed) { generator = new System.Random(seed); }

		public static int Range(int min, int max) { return max <= min ? min : generator.Next(min, max); }
	}

	public static class Time
	{
		/// <summary>
		/// Fixed at a sixtieth of a second, unlike Unity, which measures each frame.
		/// </summary>
		public static float deltaTime { get { return 1f / 60; } }
	}
}
