// Stand-in for the Unity engine (UnityEngine): the world (lifecycle messages, frame, coroutines, cloning, destruction, levels). Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class World
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<KeyValuePair<Object, double>> doomed = new List<KeyValuePair<Object, double>>();
		internal static List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		internal static Dictionary<string, Object> resources = new Dictionary<string, Object>();
		internal static int levelToLoad = -1;
		// while the host builds objects (outside a frame, or during a scene build) Awake/OnEnable wait for Flush()
		internal static bool deferring = true;
		static Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		internal static void Print(string line) { if (Engine.Log != null) Engine.Log(line); }

		internal static void Reset()
		{
			foreach (GameObject go in objects)
			{
				go.destroyed = true;
				foreach (Component c in go.components) c.destroyed = true;
			}
			objects.Clear();
			coroutines.Clear();
			doomed.Clear();
			scenes.Clear();
			resources.Clear();
			levelToLoad = -1;
			deferring = true;
		}

		// ---- messages ----
		static MethodInfo Method(Type type, string name, int argc)
		{
			var key = (type, name, argc);
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(Declared))
					if (m.Name == name && (m.GetParameters().Length == argc || m.GetParameters().Length == 0)) { found = m; break; }
			return methods[key] = found;
		}

		internal static object Call(MonoBehaviour b, string name, params object[] args)
		{
			MethodInfo m = Method(b.GetType(), name, args.Length);
			if (m == null) return null;
			try { return m.Invoke(b, m.GetParameters().Length == 0 ? null : args); }
			catch (Exception e) { Print((e is TargetInvocationException && e.InnerException != null ? e.InnerException : e).ToString()); }
			return null;
		}

		internal static void SendMessageTo(GameObject go, string message, params object[] args)
		{
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (b != null && b.awoken && !b.destroyed) Call(b, message, args);
			}
		}

		internal static List<T> ActiveComponents<T>() where T : Component
		{
			List<T> found = new List<T>();
			foreach (GameObject go in objects)
				if (go.activeSelf && !go.prefab)
					foreach (Component c in go.components) if (c is T) found.Add((T)c);
			return found;
		}

		static bool Alive(MonoBehaviour b) { return !b.destroyed && b.enabledSelf && b.awoken && b.go.activeSelf; }

		// Start once before the first per-frame message; then the message to enabled behaviours on active objects
		static void Tick(string message)
		{
			foreach (MonoBehaviour b in ActiveComponents<MonoBehaviour>())
			{
				if (!Alive(b)) continue;
				if (!b.started)
				{
					b.started = true;
					IEnumerator routine = Call(b, "Start") as IEnumerator;
					if (routine != null) StartCoroutine(b, routine);
				}
				if (message != null && Alive(b)) Call(b, message);
			}
		}

		// ---- Awake / OnEnable ----
		internal static bool CanWake(GameObject go) { return !deferring && !go.prefab && !go.destroyed && go.activeSelf; }

		internal static void Wake(GameObject go)
		{
			if (!CanWake(go)) return;
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour) Wake((MonoBehaviour)c);
		}

		internal static void Wake(MonoBehaviour b)
		{
			if (b.destroyed || !b.go.activeSelf) return;
			if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
			if (Alive(b)) Call(b, "OnEnable");
		}

		static void Flush()
		{
			foreach (GameObject go in objects.ToArray())
				if (CanWake(go))
					foreach (Component c in go.components.ToArray())
						if (c is MonoBehaviour && !((MonoBehaviour)c).awoken) Wake((MonoBehaviour)c);
		}

		// ---- frame ----
		internal static void Frame()
		{
			if (Application.quit) return;
			deferring = false;
			Flush();
			Time.Advance();
			Input.BeginFrame();
			Tick(null);
			if (Time.timeScale != 0f)
			{
				Time.fixedStep = true;
				Tick("FixedUpdate");
				Time.fixedStep = false;
				Guard(Physics.Step);
			}
			Tick("Update");
			RunCoroutines();
			Guard(ComponentTicks.Tick);
			Tick("LateUpdate");
			Guard(Renderer.UpdateVisibility);
			foreach (Camera cam in ActiveComponents<Camera>())
				if (cam.enabled)
					foreach (MonoBehaviour b in cam.GetComponents<MonoBehaviour>()) if (Alive(b) && b.started) Call(b, "OnPreRender");
			Tick("OnGUI");
			if (Engine.PerFrame != null) Guard(Engine.PerFrame);
			List<KeyValuePair<Object, double>> due = doomed.FindAll(d => d.Value <= Time.now);
			doomed.RemoveAll(d => d.Value <= Time.now);
			foreach (KeyValuePair<Object, double> d in due) Kill(d.Key);
			if (levelToLoad >= 0)
			{
				int level = levelToLoad;
				levelToLoad = -1;
				Load(level, true);
			}
			deferring = true;
		}

		static void Guard(Action step)
		{
			try { step(); }
			catch (Exception e) { Print(e.ToString()); }
		}

		// ---- coroutines ----
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine co = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(co);
			Step(co);
			return co;
		}

		static void Step(Coroutine co)
		{
			co.frame = Time.frameCount;
			try
			{
				if (!co.routine.MoveNext()) { co.done = true; return; }
			}
			catch (Exception e) { Print(e.ToString()); co.done = true; return; }
			object y = co.routine.Current;
			co.wait = y as Coroutine;
			if (y is IEnumerator) co.wait = StartCoroutine(co.owner, (IEnumerator)y);
			co.until = y is WaitForSeconds ? Time.now + ((WaitForSeconds)y).seconds - 1e-6 : 0;
		}

		// a coroutine ends with its behaviour's object being destroyed or deactivated
		static void RunCoroutines()
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.done) continue;
				if (co.owner.destroyed || !co.owner.go.activeSelf) co.done = true;
				else if (co.frame < Time.frameCount && (co.wait == null || co.wait.done) && Time.now >= co.until) Step(co);
			}
			coroutines.RemoveAll(c => c.done);
		}

		// ---- destruction ----
		internal static void Kill(Object o)
		{
			if (Object.Dead(o) || o is Transform) return;
			GameObject go = o as GameObject;
			Component comp = o as Component;
			if (go != null)
			{
				List<GameObject> all = new List<GameObject>();
				Collect(go, all);
				foreach (GameObject g in all)
					foreach (Component c in g.components.ToArray())
						if (c is MonoBehaviour && ((MonoBehaviour)c).awoken && !c.destroyed) Call((MonoBehaviour)c, "OnDestroy");
				if ((object)go.transform.parentT != null) go.transform.parentT.children.Remove(go.transform);
				foreach (GameObject g in all)
				{
					g.destroyed = true;
					foreach (Component c in g.components) c.destroyed = true;
				}
				objects.RemoveAll(g => g.destroyed);
			}
			else if (comp != null)
			{
				MonoBehaviour b = comp as MonoBehaviour;
				if (b != null && b.awoken) Call(b, "OnDestroy");
				comp.destroyed = true;
				comp.go.components.Remove(comp);
			}
			else o.destroyed = true;
		}

		static void Collect(GameObject go, List<GameObject> all)
		{
			all.Add(go);
			foreach (Transform c in go.transform.children) Collect(c.go, all);
		}

		// ---- levels ----
		internal static void Load(int index, bool notify)
		{
			foreach (GameObject go in objects.ToArray())
				if (!go.prefab && !go.keep && (object)go.transform.parentT == null) Kill(go);
			string name = scenes[index].Key;
			Application.loadedLevel = index;
			Application.loadedLevelName = name;
			Time.levelStart = Time.now;
			Print("Loaded level " + index + " " + name);
			bool was = deferring;
			deferring = true;
			Guard(scenes[index].Value);
			deferring = false;
			Flush();
			if (notify)
				foreach (MonoBehaviour b in ActiveComponents<MonoBehaviour>())
					if (b.awoken && !b.destroyed) Call(b, "OnLevelWasLoaded", index);
			deferring = was;
		}

		// ---- Instantiate: the whole hierarchy, fields copied, references inside it remapped ----
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			if (Object.Dead(original)) throw new ArgumentException("The thing you want to instantiate is null.");
			Component oc = original as Component;
			GameObject src = oc != null ? oc.go : original as GameObject;
			if (src == null)
			{
				Object copy = original.Copy();
				copy.name = original.name + "(Clone)";
				return copy;
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject root = CloneTree(src, null, map);
			root.name = src.name + "(Clone)";
			root.transform.position = position ?? src.transform.position;
			root.transform.rotation = rotation ?? src.transform.rotation;
			foreach (KeyValuePair<Object, Object> kv in map)
				if (kv.Key is Component && !(kv.Key is Transform)) Fields(kv.Key, kv.Value, map, kv.Key is MonoBehaviour);
			List<GameObject> all = new List<GameObject>();
			Collect(root, all);
			foreach (GameObject g in all) Wake(g);
			return map[original];
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(src.name);
			go.tag = src.tag;
			go.layer = src.layer;
			go.activeSelf = src.activeSelf;
			map[src] = go;
			map[src.transform] = go.transform;
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localRotation = src.transform.localRotation;
			go.transform.localScale = src.transform.localScale;
			if (parent != null) { go.transform.parentT = parent; parent.children.Add(go.transform); }
			foreach (Component c in src.components)
			{
				if (c is Transform) continue;
				Component n = (Component)System.Activator.CreateInstance(c.GetType(), true);
				n.go = go;
				if (c is Behaviour) ((Behaviour)n).enabledSelf = ((Behaviour)c).enabledSelf;
				go.components.Add(n);
				map[c] = n;
			}
			foreach (Transform child in src.transform.children) CloneTree(child.go, go.transform, map);
			return go;
		}

		// scripts: public and [SerializeField] fields of serializable types; engine components: all their fields
		static void Fields(object from, object to, Dictionary<Object, Object> map, bool script)
		{
			for (Type t = from.GetType(); t != typeof(object) && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(Declared))
				{
					if (f.IsDefined(typeof(NonSerializedAttribute), false) || f.IsInitOnly || script && !f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) continue;
					object v;
					if (Copy(f.GetValue(from), f.FieldType, map, script, out v)) f.SetValue(to, v);
				}
		}

		static bool Copy(object v, Type t, Dictionary<Object, Object> map, bool script, out object r)
		{
			r = v;
			if (typeof(Object).IsAssignableFrom(t))
			{
				Object m;
				if (v != null && map.TryGetValue((Object)v, out m)) r = m;
				return true;
			}
			Type e = t.IsArray ? t.GetElementType() : t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) ? t.GetGenericArguments()[0] : null;
			if (e != null)
			{
				if (script && !Serial(e)) return false;
				if (v == null) return true;
				IList s = (IList)v, n = t.IsArray ? Array.CreateInstance(e, s.Count) : (IList)System.Activator.CreateInstance(t);
				for (int i = 0; i < s.Count; i++)
				{
					object x;
					Copy(s[i], e, map, script, out x);
					if (t.IsArray) n[i] = x; else n.Add(x);
				}
				r = n;
				return true;
			}
			if (!script || t.IsValueType || t == typeof(string)) return true;
			if (v == null || !Serial(t)) return false;
			r = System.Activator.CreateInstance(t, true);
			Fields(v, r, map, true);
			return true;
		}

		static bool Serial(Type t)
		{
			return t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t)
				|| t.IsDefined(typeof(SerializableAttribute), false) && !(t.Namespace ?? "").StartsWith("System");
		}
	}
}
