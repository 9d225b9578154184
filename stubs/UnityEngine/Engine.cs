// Stand-in for the Unity engine's player loop and its static services: Time, Input, Screen,
// Application, Debug, Random, PlayerPrefs and Resources. A host calls Engine.Step to run one frame
// and sets the input, screen and system language through the members marked "for a host".
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Engine
	{
		internal sealed class Invocation
		{
			internal MonoBehaviour m_Owner;
			internal string m_Method;
			internal float m_Time;
		}

		internal static List<GameObject> s_Objects = new List<GameObject>();
		internal static List<Object> s_Doomed = new List<Object>();
		internal static List<Coroutine> s_Coroutines = new List<Coroutine>();
		internal static List<Invocation> s_Invokes = new List<Invocation>();
		internal static int s_Frame;
		internal static double s_Time;
		internal static object s_Level;
		static GameObject s_MouseTarget;

		/// <summary>For a host: an empty scene at time 0, with the services back to their start.</summary>
		public static void Reset()
		{
			foreach (GameObject go in s_Objects.ToArray()) Kill(go);
			s_Doomed.Clear();
			s_Coroutines.Clear();
			s_Invokes.Clear();
			s_Frame = 0;
			s_Time = 0;
			s_Level = null;
			s_MouseTarget = null;
			Time.deltaTime = 0;
			Input.Reset();
			Application.Reset();
			PlayerPrefs.DeleteAll();
			AudioSource.playedAtPoint.Clear();
			Random.InitState(0);
			Screen.width = 800;
			Screen.height = 480;
		}

		/// <summary>For a host: one frame of deltaTime seconds. Start for new scripts, OnMouseUp,
		/// Update, due Invokes, coroutines, then destruction and a requested level load.</summary>
		public static void Step(float deltaTime)
		{
			s_Frame++;
			s_Time += deltaTime;
			Time.deltaTime = deltaTime;
			foreach (MonoBehaviour mb in Live())
			{
				// A script whose object is to be destroyed, as a duplicate destroys itself in Awake, never starts.
				if (mb.m_Started || !Runs(mb) || s_Doomed.Contains(mb) || s_Doomed.Contains(mb.gameObject)) continue;
				mb.m_Started = true;
				Call(mb, "Start", null);
			}
			MouseEvents();
			foreach (MonoBehaviour mb in Live())
				if (mb.m_Started && Runs(mb)) Call(mb, "Update", null);
			foreach (Invocation inv in s_Invokes.ToArray())
			{
				if (inv.m_Time > Time.time) continue;
				s_Invokes.Remove(inv);
				if (inv.m_Owner) Call(inv.m_Owner, inv.m_Method, null);
			}
			foreach (Coroutine c in s_Coroutines.ToArray())
			{
				if (!c.m_Done && (!c.m_Owner || !c.m_Owner.gameObject.activeInHierarchy)) c.m_Done = true;
				if (!c.m_Done && c.m_Frame < s_Frame && c.m_WakeTime <= Time.time) Advance(c);
			}
			s_Coroutines.RemoveAll(c => c.m_Done);
			EndFrame();
		}

		static bool Runs(MonoBehaviour mb) { return mb && mb.enabled && mb.gameObject.activeInHierarchy; }

		static List<MonoBehaviour> Live()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in s_Objects)
				foreach (Component c in go.m_Components)
					if (c is MonoBehaviour) list.Add((MonoBehaviour)c);
			return list;
		}

		/// <summary>OnMouseUp goes to the object whose collider was under the mouse on the press.</summary>
		static void MouseEvents()
		{
			if (Input.GetMouseButtonDown(0) && Camera.main)
			{
				RaycastHit hit;
				RaycastHit2D hit2 = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
				if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, float.PositiveInfinity))
					s_MouseTarget = hit.collider.gameObject;
				else
					s_MouseTarget = hit2.collider != null ? hit2.collider.gameObject : null;
			}
			if (Input.GetMouseButtonUp(0) && s_MouseTarget)
			{
				GameObject target = s_MouseTarget;
				s_MouseTarget = null;
				target.SendMessage("OnMouseUp", null);
			}
		}

		static void EndFrame()
		{
			foreach (Object o in s_Doomed.ToArray())
			{
				GameObject go = o as GameObject;
				Component c = o as Component;
				if (go != null) Kill(go);
				else if (c)
				{
					c.m_GameObject.m_Components.Remove(c);
					c.m_Destroyed = true;
				}
			}
			s_Doomed.Clear();
			if (s_Level != null)
			{
				object level = s_Level;
				s_Level = null;
				foreach (GameObject go in s_Objects.ToArray())
					if (go.transform.parent == null && !go.m_Keep) Kill(go);
				Application.Loaded(level);
			}
			Input.EndFrame();
		}

		static void Kill(GameObject go)
		{
			if (go.m_Destroyed) return;
			go.m_Destroyed = true;
			foreach (Component c in go.m_Components) c.m_Destroyed = true;
			s_Objects.Remove(go);
			foreach (Transform child in go.transform.m_Children.ToArray()) Kill(child.gameObject);
			if (go.transform.m_Parent != null) go.transform.m_Parent.m_Children.Remove(go.transform);
		}

		/// <summary>Wakes the scripts of an active object and of its active children.</summary>
		internal static void AwakeTree(GameObject go)
		{
			if (!go.activeInHierarchy) return;
			foreach (Component c in go.m_Components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || mb.m_Awoken) continue;
				mb.m_Awoken = true;
				Call(mb, "Awake", null);
			}
			foreach (Transform child in go.transform.m_Children.ToArray()) AwakeTree(child.gameObject);
		}

		/// <summary>Puts a copied hierarchy into the scene and wakes it.</summary>
		internal static void Enter(GameObject root)
		{
			Mark(root, false);
			AwakeTree(root);
		}

		/// <summary>Takes a hierarchy out of the scene: it becomes part of a prefab.</summary>
		internal static void Leave(GameObject root) { Mark(root, true); }

		static void Mark(GameObject go, bool prefab)
		{
			go.m_Prefab = prefab;
			s_Objects.Remove(go);
			if (!prefab) s_Objects.Add(go);
			foreach (Transform child in go.transform.m_Children) Mark(child.gameObject, prefab);
		}

		/// <summary>Copies a hierarchy outside the scene: the components' fields are copied, lists and
		/// dictionaries copied rather than shared, and references into the hierarchy point at the copies.
		/// A script's private fields keep their own start values, as the engine's serialiser does.</summary>
		internal static GameObject Clone(GameObject source)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CloneTree(source, map);
			copy.m_Name = source.m_Name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map)
			{
				if (!(pair.Key is Component)) continue;
				for (Type t = pair.Key.GetType(); t != typeof(Object); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (!f.IsNotSerialized && (f.IsPublic || t.Assembly == typeof(Object).Assembly))
							f.SetValue(pair.Value, Remap(f.GetValue(pair.Key), map));
			}
			return copy;
		}

		static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(source.m_Name, true) { m_Tag = source.m_Tag, m_Active = source.m_Active };
			map[source] = go;
			foreach (Component c in source.m_Components)
				map[c] = c is Transform && !(c is RectTransform) ? go.transform : go.AddComponent(c.GetType());
			foreach (Transform child in source.transform.m_Children)
				CloneTree(child.gameObject, map).transform.parent = go.transform;
			return go;
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			Object o = value as Object;
			if (o != null) return map.ContainsKey(o) ? map[o] : o;
			Array array = value as Array;
			if (array != null)
			{
				Array a = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++) a.SetValue(Remap(array.GetValue(i), map), i);
				return a;
			}
			IList list = value as IList;
			if (list != null)
			{
				IList l = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list) l.Add(Remap(item, map));
				return l;
			}
			IDictionary dict = value as IDictionary;
			if (dict != null)
			{
				IDictionary d = (IDictionary)Activator.CreateInstance(value.GetType());
				foreach (DictionaryEntry e in dict) d[e.Key] = Remap(e.Value, map);
				return d;
			}
			return value;
		}

		internal static Coroutine Run(MonoBehaviour owner, IEnumerator routine, string name)
		{
			Coroutine c = new Coroutine { m_Owner = owner, m_Routine = routine, m_Name = name };
			s_Coroutines.Add(c);
			Advance(c);
			return c;
		}

		/// <summary>Resumes a coroutine to its next yield: WaitForSeconds waits, anything else waits a frame.</summary>
		static void Advance(Coroutine c)
		{
			c.m_Frame = s_Frame;
			bool more;
			try { more = c.m_Routine.MoveNext(); }
			catch { c.m_Done = true; throw; }
			if (!more) { c.m_Done = true; return; }
			WaitForSeconds wait = c.m_Routine.Current as WaitForSeconds;
			c.m_WakeTime = wait != null ? Time.time + wait.m_Seconds : 0;
		}

		static Dictionary<string, MethodInfo[]> s_Methods = new Dictionary<string, MethodInfo[]>();

		/// <summary>Calls the method of that name, private and inherited ones included, whose parameter
		/// fits the argument (none for null). Returns what it returns; nothing when there is none.</summary>
		internal static object Call(object target, string name, object arg)
		{
			Type type = target.GetType();
			string key = type.FullName + "." + name;
			MethodInfo[] methods;
			if (!s_Methods.TryGetValue(key, out methods))
			{
				List<MethodInfo> found = new List<MethodInfo>();
				for (Type t = type; t != null; t = t.BaseType)
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (m.Name == name) found.Add(m);
				s_Methods[key] = methods = found.ToArray();
			}
			foreach (MethodInfo m in methods)
			{
				ParameterInfo[] p = m.GetParameters();
				if (arg == null ? p.Length != 0 : p.Length != 1 || !p[0].ParameterType.IsInstanceOfType(arg)) continue;
				try { return m.Invoke(target, arg == null ? null : new[] { arg }); }
				catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
			}
			return null;
		}
	}

	public static class Time
	{
		public static float time { get { return (float)Engine.s_Time; } }
		public static float deltaTime { get; internal set; }
	}

	public static class Input
	{
		static bool s_Down, s_Up;
		static HashSet<KeyCode> s_Held = new HashSet<KeyCode>(), s_Pressed = new HashSet<KeyCode>();

		/// <summary>Settable for a host.</summary>
		public static Vector3 mousePosition { get; set; }

		public static bool GetMouseButtonDown(int button) { return button == 0 && s_Down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && s_Up; }
		public static bool GetKeyDown(KeyCode key) { return s_Pressed.Contains(key); }
		public static bool GetKey(KeyCode key) { return s_Held.Contains(key); }

		/// <summary>For a host: the left button goes down (or up) in the next frame.</summary>
		public static void SetMouseButton(bool down)
		{
			if (down) s_Down = true; else s_Up = true;
		}

		/// <summary>For a host: the key goes down in the next frame and is held until it is set up.</summary>
		public static void SetKey(KeyCode key, bool down)
		{
			if (down) { s_Held.Add(key); s_Pressed.Add(key); }
			else s_Held.Remove(key);
		}

		internal static void EndFrame()
		{
			s_Down = s_Up = false;
			s_Pressed.Clear();
		}

		internal static void Reset()
		{
			EndFrame();
			s_Held.Clear();
			mousePosition = Vector3.zero;
		}
	}

	public static class Screen
	{
		public static int width { get; set; } = 800;
		public static int height { get; set; } = 480;
	}

	/// <summary>Level loads, Quit and OpenURL are recorded for a host; the system language is set by it.</summary>
	public static class Application
	{
		public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
		public static int loadedLevel { get; private set; }
		public static string loadedLevelName { get; private set; }
		public static bool quitRequested { get; private set; }
		public static List<string> openedURLs { get; } = new List<string>();

		/// <summary>For a host: raised after a level load has cleared the scene.</summary>
		public static event Action levelLoaded;

		/// <summary>At the end of the frame every object not kept by DontDestroyOnLoad is destroyed.</summary>
		public static void LoadLevel(int index) { Engine.s_Level = index; }
		public static void LoadLevel(string name) { Engine.s_Level = name; }
		public static void Quit() { quitRequested = true; }
		public static void OpenURL(string url) { openedURLs.Add(url); }

		internal static void Loaded(object level)
		{
			loadedLevel = level is int ? (int)level : -1;
			loadedLevelName = level as string;
			if (levelLoaded != null) levelLoaded();
		}

		internal static void Reset()
		{
			systemLanguage = SystemLanguage.English;
			loadedLevel = 0;
			loadedLevelName = null;
			quitRequested = false;
			openedURLs.Clear();
			levelLoaded = null;
		}
	}

	public static class Debug
	{
		/// <summary>Where the messages go; a host may silence them.</summary>
		public static TextWriter output = Console.Out;

		public static void Log(object message) { output.WriteLine(message); }
		public static void LogWarning(object message) { output.WriteLine(message); }
	}

	public static class Random
	{
		static System.Random s_Random = new System.Random(0);

		public static void InitState(int seed) { s_Random = new System.Random(seed); }

		/// <summary>max is excluded; a range that is empty gives min.</summary>
		public static int Range(int min, int max) { return max <= min ? min : s_Random.Next(min, max); }

		public static float Range(float min, float max) { return min + (float)s_Random.NextDouble() * (max - min); }
	}

	/// <summary>Kept in memory.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, int> s_Ints = new Dictionary<string, int>();

		public static bool HasKey(string key) { return s_Ints.ContainsKey(key); }
		public static int GetInt(string key) { return HasKey(key) ? s_Ints[key] : 0; }
		public static void SetInt(string key, int value) { s_Ints[key] = value; }
		public static void DeleteAll() { s_Ints.Clear(); }
	}

	public static class Resources
	{
		/// <summary>The game's Resources folder, copied beside the program.</summary>
		public static string path = Path.Combine(AppContext.BaseDirectory, "Resources");

		/// <summary>One asset per file of the folder, named after the file.</summary>
		public static T[] LoadAll<T>(string folder) where T : Object
		{
			string dir = Path.Combine(path, folder);
			if (!Directory.Exists(dir)) return new T[0];
			string[] files = Directory.GetFiles(dir);
			Array.Sort(files, StringComparer.Ordinal);
			T[] assets = new T[files.Length];
			for (int i = 0; i < files.Length; i++)
			{
				assets[i] = Activator.CreateInstance<T>();
				assets[i].name = Path.GetFileNameWithoutExtension(files[i]);
			}
			return assets;
		}

		/// <summary>Every object or component of the type in the scene, inactive ones included, as an
		/// array of that type.</summary>
		public static Object[] FindObjectsOfTypeAll(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in Engine.s_Objects)
			{
				if (type.IsInstanceOfType(go)) found.Add(go);
				foreach (Component c in go.m_Components)
					if (type.IsInstanceOfType(c)) found.Add(c);
			}
			Array array = Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++) array.SetValue(found[i], i);
			return (Object[])array;
		}
	}
}
