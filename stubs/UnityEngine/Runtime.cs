// Stand-in for the Unity engine (UnityEngine): Application, Time, coroutine yields, Resources, PlayerPrefs, Debug, Input, Touch, Screen. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class Application
	{
		internal static bool quit;
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; } = "";

		// the load happens at the end of the frame
		public static void LoadLevel(string name)
		{
			int index = World.scenes.FindIndex(s => s.Key == name);
			if (index < 0) Debug.LogError("Level '" + name + "' is not in the build");
			else World.levelToLoad = index;
		}

		public static void LoadLevel(int index) { LoadLevel(index >= 0 && index < World.scenes.Count ? World.scenes[index].Key : "#" + index); }

		public static void Quit()
		{
			if (quit) return;
			quit = true;
			foreach (GameObject go in World.objects.FindAll(g => g.activeSelf && !g.prefab)) World.SendMessageTo(go, "OnApplicationQuit");
			PlayerPrefs.Save();
		}
	}

	public static class Time
	{
		internal static double now, real, levelStart;
		internal static int frameCount;
		internal static bool fixedStep;
		static float scale = 1f;

		internal static void Reset() { now = real = levelStart = 0; frameCount = 0; scale = 1f; fixedStep = false; }
		internal static void Advance() { frameCount++; real += 0.02; now += 0.02 * scale; }

		public static float deltaTime { get { return fixedStep ? fixedDeltaTime : 0.02f * scale; } }
		public static float fixedDeltaTime { get { return 0.02f; } }
		public static float time { get { return (float)now; } }
		public static float timeSinceLevelLoad { get { return (float)(now - levelStart); } }
		public static float realtimeSinceStartup { get { return (float)real; } }
		public static float timeScale { get { return scale; } set { scale = value; } }
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal Coroutine wait;
		internal double until;
		internal int frame;
		internal bool done;
	}

	public static class Resources
	{
		public static Object Load(string path) { return Load(path, typeof(Object)); }

		// a prefab the host registered, else a TextAsset from Resources/<path>.txt beside the program
		public static Object Load(string path, Type type)
		{
			Object found;
			if (World.resources.TryGetValue(path, out found) && type.IsInstanceOfType(found)) return found;
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
			if (!type.IsAssignableFrom(typeof(TextAsset)) || !File.Exists(file)) return null;
			TextAsset text = new TextAsset(File.ReadAllText(file));
			text.name = Path.GetFileName(path);
			return text;
		}
	}

	// kept in a plain file: one key a line, "<i|f|s>\t<key>\t<value>" with \\, \n, \r, \t escaped
	public static class PlayerPrefs
	{
		internal static Dictionary<string, object> data = new Dictionary<string, object>();
		internal static string path;

		public static int GetInt(string key, int defaultValue = 0) { object v; return data.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static float GetFloat(string key, float defaultValue = 0f) { object v; return data.TryGetValue(key, out v) && v is float ? (float)v : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { object v; return data.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
		public static void SetInt(string key, int value) { data[key] = value; }
		public static void SetFloat(string key, float value) { data[key] = value; }
		public static void SetString(string key, string value) { data[key] = value ?? ""; }
		public static bool HasKey(string key) { return data.ContainsKey(key); }
		public static void DeleteKey(string key) { data.Remove(key); }
		public static void DeleteAll() { data.Clear(); }

		public static void Save()
		{
			if (path == null) return;
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, object> kv in data)
			{
				string value = kv.Value is float ? ((float)kv.Value).ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(kv.Value, CultureInfo.InvariantCulture);
				sb.Append(kv.Value is int ? 'i' : kv.Value is float ? 'f' : 's').Append('\t').Append(Escape(kv.Key)).Append('\t').Append(Escape(value)).Append('\n');
			}
			File.WriteAllText(path, sb.ToString());
		}

		internal static void Load()
		{
			data.Clear();
			if (path == null || !File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path))
			{
				string[] p = line.Split('\t');
				if (p.Length != 3) continue;
				string key = Unescape(p[1]), value = Unescape(p[2]);
				if (p[0] == "i") data[key] = int.Parse(value, CultureInfo.InvariantCulture);
				else if (p[0] == "f") data[key] = float.Parse(value, CultureInfo.InvariantCulture);
				else data[key] = value;
			}
		}

		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\n", "\\n").Replace("\r", "\\r").Replace("\t", "\\t"); }

		static string Unescape(string s)
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				if (c == '\\' && i + 1 < s.Length)
				{
					c = s[++i];
					c = c == 'n' ? '\n' : c == 'r' ? '\r' : c == 't' ? '\t' : c;
				}
				sb.Append(c);
			}
			return sb.ToString();
		}
	}

	public static class Debug
	{
		public static void Log(object message) { World.Print(message == null ? "Null" : message.ToString()); }
		public static void LogWarning(object message) { Log(message); }
		public static void LogError(object message) { Log(message); }
		public static void Break() { }
	}

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	// levels set by the host; down/up edges are taken at the start of each frame
	public static class Input
	{
		internal class Finger { public int id; public Vector2 position, last; public bool begun, ending; }
		internal static Dictionary<string, bool> held = new Dictionary<string, bool>();
		internal static Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static List<Finger> fingers = new List<Finger>();
		internal static string typedText = "";
		static Dictionary<string, bool> now = new Dictionary<string, bool>(), before = new Dictionary<string, bool>();
		static Touch[] current = new Touch[0];

		internal static void Reset()
		{
			held.Clear();
			axes.Clear();
			fingers.Clear();
			now.Clear();
			before.Clear();
			current = new Touch[0];
			typedText = "";
		}

		internal static void BeginFrame()
		{
			before = now;
			now = new Dictionary<string, bool>(held);
			List<Touch> list = new List<Touch>();
			foreach (Finger f in fingers.ToArray())
			{
				TouchPhase phase = !f.begun ? TouchPhase.Began : f.ending ? TouchPhase.Ended : f.position == f.last ? TouchPhase.Stationary : TouchPhase.Moved;
				if (f.begun && f.ending) fingers.Remove(f);
				f.begun = true;
				f.last = f.position;
				list.Add(new Touch { fingerId = f.id, position = f.position, phase = phase });
			}
			current = list.ToArray();
		}

		static bool Held(Dictionary<string, bool> state, string name) { bool v; return state.TryGetValue(name, out v) && v; }

		public static bool GetButton(string buttonName) { return Held(now, buttonName); }
		public static bool GetButtonDown(string buttonName) { return Held(now, buttonName) && !Held(before, buttonName); }
		public static bool GetButtonUp(string buttonName) { return !Held(now, buttonName) && Held(before, buttonName); }
		public static bool GetKeyUp(KeyCode key) { return GetButtonUp("key " + key); }
		public static bool GetMouseButton(int button) { return button == 0 && GetButton("Movement"); }
		public static bool GetMouseButtonUp(int button) { return button == 0 && GetButtonUp("Movement"); }
		public static float GetAxis(string axisName) { float v; return axes.TryGetValue(axisName, out v) ? v : 0f; }
		public static Vector3 mousePosition { get { return Engine.MousePosition; } }
		public static Vector3 acceleration { get { return Engine.Acceleration; } }
		public static int touchCount { get { return current.Length; } }
		public static Touch[] touches { get { return (Touch[])current.Clone(); } }
	}

	public static class Screen
	{
		public static int width { get { return 1024; } }
		public static int height { get { return 768; } }
		public static bool showCursor { get; set; } = true;
	}
}
