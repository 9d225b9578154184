using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world: the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds scene objects and drives frames, taps and keys the way the engine and a player do.
/// </summary>
static class Host
{
	public const float k_Frame = 0.05f;
	public static Camera camera;

	/// <summary>An empty scene with a main camera at z = -10, the services new and the sound on.</summary>
	public static void Reset()
	{
		Engine.Reset();
		Debug.output = TextWriter.Null;
		GoogleAnalytics.Instance = new GoogleAnalytics();
		ManagerGoogle.Instance = new ManagerGoogle();
		BillingManager.Instance = new BillingManager();
		C_ControlMenu.zvuk = true;
		camera = Make("Main Camera", "MainCamera", new Vector3(0, 0, -10)).AddComponent<Camera>();
	}

	public static GameObject Make(string name, string tag = "Untagged", Vector3 position = default(Vector3), Transform parent = null)
	{
		GameObject go = new GameObject(name) { tag = tag };
		go.transform.parent = parent;
		go.transform.localPosition = position;
		return go;
	}

	/// <summary>Adds a script with its fields set before it wakes, as a scene file does.</summary>
	public static T Add<T>(GameObject go, Action<T> set = null) where T : Component
	{
		bool active = go.activeSelf;
		go.SetActive(false);
		T c = go.AddComponent<T>();
		if (set != null) set(c);
		go.SetActive(active);
		return c;
	}

	public static void Run(float seconds)
	{
		float end = Time.time + seconds - 0.001f;
		while (Time.time < end) Engine.Step(k_Frame);
	}

	public static void Press(Vector3 world)
	{
		Input.mousePosition = camera.WorldToScreenPoint(world);
		Input.SetMouseButton(true);
		Engine.Step(k_Frame);
	}

	public static void Release(Vector3 world)
	{
		Input.mousePosition = camera.WorldToScreenPoint(world);
		Input.SetMouseButton(false);
		Engine.Step(k_Frame);
	}

	public static void Tap(Vector3 world)
	{
		Press(world);
		Release(world);
	}

	public static void Key(KeyCode key)
	{
		Input.SetKey(key, true);
		Engine.Step(k_Frame);
		Input.SetKey(key, false);
	}

	public static AudioClip Clip(string name) { return new AudioClip { name = name }; }
}
