// Stand-in for the Unity engine (UnityEngine): Engine, the host-facing API (scenes, prefabs, frames, input, PlayerPrefs file). Not Unity's code.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Engine
	{
		public static Action<string> Log;
		public static Action PerFrame;
		public static Vector3 MousePosition;
		public static Vector3 Acceleration;

		public static void Reset()
		{
			World.Reset();
			Time.Reset();
			Input.Reset();
			Application.quit = false;
			Application.loadedLevel = 0;
			Application.loadedLevelName = "";
			PlayerPrefs.path = null;
			PlayerPrefs.data.Clear();
			Screen.showCursor = true;
			MousePosition = Acceleration = Vector3.zero;
			Random.Reset();
			ComponentTicks.Reset();
		}

		public static void RegisterScene(string name, Action build) { World.scenes.Add(new KeyValuePair<string, Action>(name, build)); }

		public static void MarkPrefab(GameObject go)
		{
			go.prefab = true;
			foreach (Transform c in go.transform.children) MarkPrefab(c.gameObject);
		}

		public static void RegisterResource(string path, Object obj)
		{
			World.resources[path] = obj;
			if (obj is GameObject) MarkPrefab((GameObject)obj);
		}

		public static void LoadFirstScene() { World.Load(0, false); }
		public static void Frame() { World.Frame(); }
		public static bool HasQuit { get { return Application.quit; } }
		public static string PlayerPrefsPath { get { return PlayerPrefs.path; } set { PlayerPrefs.path = value; PlayerPrefs.Load(); } }
		public static List<GameObject> SceneObjects() { return World.objects.FindAll(g => !g.prefab); }

		public static void SetButton(string name, bool held) { Input.held[name] = held; }
		public static void SetAxis(string name, float value) { Input.axes[name] = value; }
		public static void SetKey(KeyCode key, bool held) { Input.held["key " + key] = held; }
		public static void EndTouch(int fingerId) { Input.fingers.ForEach(f => f.ending |= f.id == fingerId); }
		public static void TypeText(string text) { Input.typedText += text; }

		public static void SetTouch(int fingerId, Vector2 position)
		{
			Input.Finger f = Input.fingers.Find(x => x.id == fingerId && !x.ending);
			if (f == null) Input.fingers.Add(f = new Input.Finger { id = fingerId, last = position });
			f.position = position;
		}
	}
}
