// Stand-in for the Unity engine's object model: Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform and RectTransform, coroutines and Invoke. Only what the game's scripts
// call, plus GameObject.CreatePrefab for a host; Engine runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		[NonSerialized] internal bool m_Destroyed;
		internal string m_Name;

		/// <summary>A component's name is its object's name.</summary>
		public string name
		{
			get { Component c = this as Component; return c != null && (object)c.m_GameObject != null ? c.m_GameObject.m_Name : m_Name; }
			set { Component c = this as Component; if (c != null && (object)c.m_GameObject != null) c.m_GameObject.m_Name = value; else m_Name = value; }
		}

		/// <summary>A destroyed object reads as false and compares equal to null.</summary>
		public static implicit operator bool(Object o) { return (object)o != null && !o.m_Destroyed; }

		public static bool operator ==(Object a, Object b)
		{
			bool la = a, lb = b;
			if (!la || !lb) return la == lb;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public override string ToString() { return name; }

		/// <summary>Copies the object's hierarchy into the scene at position and awakes the copy.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = Engine.Clone(source);
			copy.transform.position = position;
			Engine.Enter(copy);
			return original is GameObject ? copy : (Object)copy.GetComponent(original.GetType());
		}

		/// <summary>Destroyed at the end of the frame.</summary>
		public static void Destroy(Object obj)
		{
			if (obj) Engine.s_Doomed.Add(obj);
		}

		/// <summary>Keeps the target's root object across level loads.</summary>
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.transform.root.gameObject.m_Keep = true;
		}

		/// <summary>The first component of type T on an active object of the scene.</summary>
		public static T FindObjectOfType<T>() where T : Object
		{
			foreach (GameObject go in Engine.s_Objects)
			{
				if (!go.activeInHierarchy) continue;
				Component c = go.GetComponent(typeof(T));
				if (c) return c as T;
			}
			return null;
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> m_Components = new List<Component>();
		internal Transform m_Transform;
		internal bool m_Active = true, m_Prefab, m_Keep;
		internal string m_Tag = "Untagged";

		public GameObject(string name) : this(name, false) { }

		internal GameObject(string name, bool prefab)
		{
			m_Name = name;
			m_Prefab = prefab;
			m_Transform = new Transform { m_GameObject = this };
			m_Components.Add(m_Transform);
			if (!prefab) Engine.s_Objects.Add(this);
		}

		/// <summary>For a host: a template object held outside the scene, never called nor found.</summary>
		public static GameObject CreatePrefab(string name) { return new GameObject(name, true); }

		public string tag { get { return m_Tag; } set { m_Tag = value; } }
		public Transform transform { get { return m_Transform; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return m_Active; } }

		public bool activeInHierarchy
		{
			get { return m_Active && !m_Destroyed && (m_Transform.m_Parent == null || m_Transform.m_Parent.gameObject.activeInHierarchy); }
		}

		public bool CompareTag(string tag) { return m_Tag == tag; }

		/// <summary>Activating wakes the components that have not woken yet.</summary>
		public void SetActive(bool value)
		{
			if (m_Active == value) return;
			m_Active = value;
			if (value && !m_Prefab) Engine.AwakeTree(this);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.m_GameObject = this;
			Transform t = c as Transform;
			if (t != null)
			{
				// A RectTransform takes the place of the plain Transform.
				Transform old = m_Transform;
				t.m_Parent = old.m_Parent;
				t.m_Children = old.m_Children;
				t.localPosition = old.localPosition;
				t.localScale = old.localScale;
				foreach (Transform child in t.m_Children) child.m_Parent = t;
				if (old.m_Parent != null) old.m_Parent.m_Children[old.m_Parent.m_Children.IndexOf(old)] = t;
				m_Components[m_Components.IndexOf(old)] = t;
				m_Transform = t;
				return t;
			}
			m_Components.Add(c);
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null && !m_Prefab && activeInHierarchy)
			{
				mb.m_Awoken = true;
				Engine.Call(mb, "Awake", null);
			}
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in m_Components)
				if (c is T) return (T)(object)c;
			return default(T);
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in m_Components)
				if (type.IsInstanceOfType(c)) return c;
			return null;
		}

		/// <summary>Calls the method of that name, private ones included, on every script of the object.</summary>
		public void SendMessage(string methodName, object value)
		{
			foreach (Component c in m_Components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb) Engine.Call(mb, methodName, value);
			}
		}

		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }

		public static GameObject FindGameObjectWithTag(string tag)
		{
			GameObject[] all = FindGameObjectsWithTag(tag);
			return all.Length > 0 ? all[0] : null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.s_Objects.FindAll(go => go.activeInHierarchy && go.m_Tag == tag).ToArray();
		}
	}

	public class Component : Object
	{
		[NonSerialized] internal GameObject m_GameObject;

		public GameObject gameObject { get { return m_GameObject; } }
		public Transform transform { get { return m_GameObject.m_Transform; } }
		public string tag { get { return m_GameObject.tag; } set { m_GameObject.tag = value; } }

		public bool CompareTag(string tag) { return m_GameObject.CompareTag(tag); }
		public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }
		public void SendMessage(string methodName, object value) { m_GameObject.SendMessage(methodName, value); }
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool m_Awoken, m_Started;

		public static void print(object message) { Debug.Log(message); }

		/// <summary>Runs the routine to its first yield now, then after Update in later frames. On an
		/// inactive object nothing starts and an error is logged.</summary>
		public Coroutine StartCoroutine(IEnumerator routine) { return Inactive() ? null : Engine.Run(this, routine, null); }

		public Coroutine StartCoroutine(string methodName)
		{
			if (Inactive()) return null;
			return Engine.Run(this, (IEnumerator)Engine.Call(this, methodName, null), methodName);
		}

		bool Inactive()
		{
			if (gameObject.activeInHierarchy) return false;
			Debug.Log("Coroutine not started: the game object '" + name + "' is inactive");
			return true;
		}

		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine c in Engine.s_Coroutines)
				if (c.m_Owner == this && c.m_Name == methodName) c.m_Done = true;
		}

		public void StopAllCoroutines()
		{
			foreach (Coroutine c in Engine.s_Coroutines)
				if (c.m_Owner == this) c.m_Done = true;
		}

		/// <summary>Calls the method of that name once time seconds have passed.</summary>
		public void Invoke(string methodName, float time)
		{
			Engine.s_Invokes.Add(new Engine.Invocation { m_Owner = this, m_Method = methodName, m_Time = Time.time + time });
		}
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour m_Owner;
		internal IEnumerator m_Routine;
		internal string m_Name;
		internal float m_WakeTime;
		internal int m_Frame;
		internal bool m_Done;
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float m_Seconds;

		public WaitForSeconds(float seconds) { m_Seconds = seconds; }
	}

	/// <summary>Position and scale, no rotation: a world position is the parent's plus the parent's
	/// scale times the local one.</summary>
	public class Transform : Component
	{
		[NonSerialized] internal Transform m_Parent;
		[NonSerialized] internal List<Transform> m_Children = new List<Transform>();

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;

		public Vector3 lossyScale
		{
			get { return m_Parent == null ? localScale : Vector3.Scale(m_Parent.lossyScale, localScale); }
		}

		public Vector3 position
		{
			get { return m_Parent == null ? localPosition : m_Parent.position + Vector3.Scale(m_Parent.lossyScale, localPosition); }
			set
			{
				if (m_Parent == null) { localPosition = value; return; }
				Vector3 s = m_Parent.lossyScale, d = value - m_Parent.position;
				localPosition = new Vector3(s.x == 0 ? 0 : d.x / s.x, s.y == 0 ? 0 : d.y / s.y, s.z == 0 ? 0 : d.z / s.z);
			}
		}

		/// <summary>Setting the parent keeps the local position. A child of a prefab is part of it.</summary>
		public Transform parent
		{
			get { return m_Parent; }
			set
			{
				if (m_Parent != null) m_Parent.m_Children.Remove(this);
				m_Parent = value;
				if (value == null) return;
				value.m_Children.Add(this);
				if (value.gameObject.m_Prefab) Engine.Leave(gameObject);
			}
		}

		public Transform root { get { return m_Parent == null ? this : m_Parent.root; } }
		public int childCount { get { return m_Children.Count; } }

		public int GetChildCount() { return childCount; }
		public Transform GetChild(int index) { return m_Children[index]; }

		public Transform Find(string name)
		{
			foreach (Transform child in m_Children)
				if (child.name == name) return child;
			return null;
		}

		public Transform FindChild(string name) { return Find(name); }

		public void Translate(Vector3 translation) { position += translation; }
	}

	public class RectTransform : Transform
	{
		/// <summary>The local x and y.</summary>
		public Vector2 anchoredPosition
		{
			get { return localPosition; }
			set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
		}

		public Vector2 offsetMax { get; set; }
	}
}
