using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using UnityEngine;

namespace Host
{
	// Runs the game as the Unity player would: scene 0 first, then frames fed by typed commands.
	public class Runner
	{
		public List<string> Log = new List<string>();
		StringBuilder output = new StringBuilder();

		public static Runner Start(string prefsPath)
		{
			ResetGameStatics();
			Engine.Reset();
			Runner runner = new Runner();
			Engine.Log = runner.Print;
			Engine.PlayerPrefsPath = prefsPath;
			Scenes.RegisterAll();
			Engine.LoadFirstScene();
			return runner;
		}

		static Dictionary<FieldInfo, object> statics;

		// A new run starts with the game's statics as a new process has them (their values before any run).
		static void ResetGameStatics()
		{
			if (statics == null) {
				statics = new Dictionary<FieldInfo, object>();
				foreach (Type t in typeof(Saver).Assembly.GetTypes()) {
					if (t.IsGenericTypeDefinition)
						continue;
					RuntimeHelpers.RunClassConstructor(t.TypeHandle);
					foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (!f.IsLiteral && !f.IsInitOnly)
							statics[f] = f.GetValue(null);
				}
			}
			foreach (KeyValuePair<FieldInfo, object> s in statics)
				s.Key.SetValue(null, s.Value);
		}

		void Print(string line)
		{
			Log.Add(line);
			output.AppendLine(line);
		}

		// Runs one command; returns what was printed since the last call (an empty command only that).
		public string Run(string command)
		{
			string[] a = command.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			try {
				if (a.Length > 0)
					Do(a, command.Trim());
			} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException) {
				Print("bad command: " + command.Trim());
			} catch (Exception e) {
				Print("Exception: " + e);
			}
			string printed = output.ToString();
			output.Clear();
			return printed;
		}

		static float F(string s)
		{
			return float.Parse(s, CultureInfo.InvariantCulture);
		}

		void Do(string[] a, string line)
		{
			switch (a[0]) {
			case "frames":
				Frames(int.Parse(a[1]));
				break;
			case "tap":
				Engine.MousePosition = new Vector3(F(a[1]), F(a[2]), 0);
				Engine.SetButton("Movement", true);
				Frames(1);
				Engine.SetButton("Movement", false);
				Frames(1);
				break;
			case "press":
				Engine.MousePosition = new Vector3(F(a[1]), F(a[2]), 0);
				Engine.SetButton("Movement", true);
				Frames(1);
				break;
			case "release":
				Engine.SetButton("Movement", false);
				Frames(1);
				break;
			case "move":
				Engine.MousePosition = new Vector3(F(a[1]), F(a[2]), 0);
				Frames(1);
				break;
			case "button":
				Engine.SetButton(a[1], true);
				Frames(1);
				Engine.SetButton(a[1], false);
				Frames(1);
				break;
			case "axis":
				Engine.SetAxis(a[1], F(a[2]));
				Frames(1);
				break;
			case "key":
				KeyCode k = (KeyCode)Enum.Parse(typeof(KeyCode), a[1], true);
				Engine.SetKey(k, true);
				Frames(1);
				Engine.SetKey(k, false);
				Frames(1);
				break;
			case "touch":
				Engine.SetTouch(int.Parse(a[1]), new Vector2(F(a[2]), F(a[3])));
				Frames(1);
				break;
			case "untouch":
				Engine.EndTouch(int.Parse(a[1]));
				Frames(1);
				break;
			case "tilt":
				Engine.Acceleration = new Vector3(F(a[1]), F(a[2]), F(a[3]));
				Frames(1);
				break;
			case "type":
				Engine.TypeText(line.Length > 5 ? line.Substring(5).Replace("\\b", "\b") : "");
				Frames(1);
				break;
			case "dump":
				Dump(a.Length > 1 ? line.Substring(5).Trim() : null);
				break;
			case "quit":
				if (!Engine.HasQuit)
					Application.Quit();
				break;
			default:
				Print("unknown command: " + a[0]);
				break;
			}
		}

		public void Frames(int n)
		{
			for (int i = 0; i < n && !Engine.HasQuit; i++)
				Engine.Frame();
		}

		// Application.LoadLevel(name), then frames until it is loaded.
		public void LoadLevel(string name)
		{
			Application.LoadLevel(name);
			for (int i = 0; i < 10 && Application.loadedLevelName != name; i++)
				Engine.Frame();
		}

		static string V(float x)
		{
			return x.ToString("0.##", CultureInfo.InvariantCulture);
		}

		void Dump(string filter)
		{
			Camera cam = Camera.main;
			foreach (GameObject go in Engine.SceneObjects()) {
				if (!go || !go.active)
					continue;
				if (filter != null && go.name.IndexOf(filter, StringComparison.OrdinalIgnoreCase) < 0)
					continue;
				Vector3 p = go.transform.position;
				StringBuilder s = new StringBuilder(go.name);
				s.Append(" pos=(" + V(p.x) + ", " + V(p.y) + ", " + V(p.z) + ")");
				GUIText gt = go.GetComponent<GUIText>();
				GUITexture tx = go.GetComponent<GUITexture>();
				// A GUIText's position is in viewport units (0..1), not in the world; a GUITexture shows its rect below.
				Vector3 sp = gt ? new Vector3(p.x * Screen.width + gt.pixelOffset.x, p.y * Screen.height + gt.pixelOffset.y, 1) : !tx && cam ? cam.WorldToScreenPoint(p) : Vector3.zero;
				if (sp.z > 0)
					s.Append(" screen=(" + V(sp.x) + ", " + V(sp.y) + ")");
				if (gt)
					s.Append(" text=\"" + gt.text + "\"");
				TextField tf = go.GetComponent<TextField>();
				if (tf)
					s.Append(" text=\"" + tf.textValue + "\"");
				TextMesh tm = go.GetComponent<TextMesh>();
				if (tm)
					s.Append(" text=\"" + tm.text + "\"");
				if (tx) {
					Rect r = tx.pixelInset;
					float x = r.x + p.x * Screen.width, y = r.y + p.y * Screen.height;
					s.Append(" rect=(" + V(x) + ", " + V(y) + ", " + V(r.width) + ", " + V(r.height) + ")");
				}
				// what is not drawn: a disabled GUI element, a GUIText faded below full alpha
				if (gt && gt.material.color.a < 1)
					s.Append(" alpha=" + V(gt.material.color.a));
				if (gt && !gt.enabled || tx && !tx.enabled)
					s.Append(" disabled");
				Print(s.ToString());
			}
		}
	}
}
