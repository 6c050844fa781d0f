// Stand-in for the Unity engine: Time (simulated clock), Input (fed by the host), Screen, Application, Debug, PlayerPrefs.
// Host-facing extras: Input.SimulatePress/SimulateMove/SimulateRelease(screen position), PlayerPrefs.Load(path), PlayerPrefs.All().
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
	public static class Time
	{
		internal static double t, ut;
		static float scale = 1f;
		internal static void Reset() { t = ut = 0; scale = 1f; frameCount = 0; deltaTime = unscaledDeltaTime = 0; }
		internal static void Advance()
		{
			frameCount++;
			// deltaTime is Engine.FrameStep times the scale each frame, not the real time since
			// the last frame as in Unity.
			unscaledDeltaTime = Engine.FrameStep;
			deltaTime = Engine.FrameStep * scale;
			ut += unscaledDeltaTime;
			t += deltaTime;
		}
		public static float time => (float)t;
		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static int frameCount { get; private set; }
		public static float timeScale { get { return scale; } set { scale = Math.Max(0f, value); } }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended }

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	// One simulated finger (fingerId 0).
	public static class Input
	{
		static readonly Queue<KeyValuePair<int, Vector2>> events = new Queue<KeyValuePair<int, Vector2>>();
		static bool down;
		static Touch touch;
		static Vector2 pos;

		public static void SimulatePress(Vector2 screenPos) => events.Enqueue(new KeyValuePair<int, Vector2>(0, screenPos));
		public static void SimulateMove(Vector2 screenPos) => events.Enqueue(new KeyValuePair<int, Vector2>(1, screenPos));
		public static void SimulateRelease() => events.Enqueue(new KeyValuePair<int, Vector2>(2, default));

		internal static void Reset() { events.Clear(); down = false; touch = default; pos = default; }
		internal static void Advance()
		{
			if (down && touch.phase == TouchPhase.Ended) down = false;
			bool began = false, ended = false;
			while (events.Count > 0)
			{
				var e = events.Peek();
				if (e.Key == 1 || e.Key == 0 && down) { pos = e.Value; events.Dequeue(); continue; }
				if (began) break;
				events.Dequeue();
				if (e.Key == 0) { began = true; pos = e.Value; }
				else if (down) { ended = true; break; }
			}
			if (began)
			{
				down = true;
				touch = new Touch { fingerId = 0, position = pos, phase = TouchPhase.Began };
			}
			else if (down)
			{
				touch.phase = ended ? TouchPhase.Ended : pos != touch.position ? TouchPhase.Moved : TouchPhase.Stationary;
				touch.position = pos;
			}
		}

		public static int touchCount => down ? 1 : 0;
		public static Touch GetTouch(int index) { if (!down || index != 0) throw new ArgumentException("Index out of bounds."); return touch; }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 720 by 1280 in this stub, whereas Unity reports the actual screen size.
		/// </summary>
		public static int width { get; } = 720;
		public static int height { get; } = 1280;
	}

	// The languages used, with Unity's values.
	public enum SystemLanguage { English = 10, Korean = 23 }

	public static class Application
	{
		// The machine's UI language (LANG), as a device answers with its own.
		public static SystemLanguage systemLanguage { get; set; } =
			CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "ko" ? SystemLanguage.Korean : SystemLanguage.English;
		public static int targetFrameRate { get; set; } = -1;
		/// <summary>
		/// Only writes the address to Engine.Out in this stub, where Unity asks the system to open
		/// it.
		/// </summary>
		public static void OpenURL(string url) => Engine.Out.WriteLine("open url: " + url);
		public static void LoadLevel(string name) => UnityEngine.SceneManagement.SceneManager.LoadScene(name);
		public static AsyncOperation LoadLevelAsync(string name) => UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(name);
	}

	public static class Debug
	{
		/// <summary>
		/// Both write to Engine.Out with a log: or error: prefix instead of to Unity's console.
		/// </summary>
		public static void Log(object message) => Engine.Out.WriteLine("log: " + message);
		public static void LogError(object message) => Engine.Out.WriteLine("error: " + message);
	}

	// Kept in memory; written to Engine.PrefsPath at Save() and at the end of a frame where something changed.
	// File: one key a line, "<i|f|s> <key> <value>" separated by tabs, with \\ \t \n \r escaped.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		static bool dirty;
		internal static void Clear() { values.Clear(); dirty = false; }

		public static void Load(string path)
		{
			Engine.PrefsPath = path;
			values.Clear();
			dirty = false;
			if (!File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
			{
				string[] p = line.Split('\t');
				if (p.Length != 3) continue;
				string k = Unescape(p[1]), v = Unescape(p[2]);
				if (p[0] == "i") values[k] = int.Parse(v, CultureInfo.InvariantCulture);
				else if (p[0] == "f") values[k] = float.Parse(v, CultureInfo.InvariantCulture);
				else values[k] = v;
			}
		}
		public static void Save()
		{
			if (Engine.PrefsPath == null) return;
			var sb = new StringBuilder();
			foreach (var kv in values)
			{
				string tag = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
				string v = kv.Value is float f ? f.ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(kv.Value, CultureInfo.InvariantCulture);
				sb.Append(tag).Append('\t').Append(Escape(kv.Key)).Append('\t').Append(Escape(v)).Append('\n');
			}
			File.WriteAllText(Engine.PrefsPath, sb.ToString(), new UTF8Encoding(false));
			dirty = false;
		}
		internal static void Flush() { if (dirty) Save(); }
		static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
		static string Unescape(string s)
		{
			var sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] != '\\' || i + 1 == s.Length) { sb.Append(s[i]); continue; }
				char c = s[++i];
				sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
			}
			return sb.ToString();
		}

		static void Set(string key, object v) { values[key] = v; dirty = true; }
		public static void SetInt(string key, int value) => Set(key, value);
		public static void SetFloat(string key, float value) => Set(key, value);
		public static void SetString(string key, string value) => Set(key, value ?? "");
		public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		public static float GetFloat(string key, float defaultValue = 0f) => values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
		public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
		public static bool HasKey(string key) => values.ContainsKey(key);
		public static void DeleteAll() { values.Clear(); dirty = true; }
		public static IEnumerable<KeyValuePair<string, object>> All() => values.OrderBy(kv => kv.Key, StringComparer.Ordinal);
	}
}
