using System;
using System.Collections.Generic;
using System.IO;
using DordeTia;
using UnityEngine;
using UnityEngine.UI;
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

	/// <summary>The uGUI rate panel: a canvas of two buttons, the panel parked by Start, its five stars
	/// with StarPress at local y = -3, texts and voices for ENG and RUS.</summary>
	public static RateUs RateUs(int countDelay)
	{
		GameObject canvas = Make("canvas");
		canvas.AddComponent<RectTransform>();
		for (int i = 0; i < 2; i++) Make("ui" + i, parent: canvas.transform).AddComponent<Button>();
		GameObject root = Make("rate");
		root.AddComponent<RectTransform>().offsetMax = new Vector2(0, 240);
		RectTransform panel = Make("panel").AddComponent<RectTransform>();
		panel.offsetMax = new Vector2(0, 100);
		List<Image> stars = new List<Image>();
		for (int i = 0; i < 5; i++)
		{
			GameObject star = Make("star" + i, "Untagged", new Vector3(-4 + 2 * i, -3, 0), panel);
			star.AddComponent<BoxCollider>();
			Add<StarPress>(star, p => p.id = stars.Count);
			stars.Add(star.AddComponent<Image>());
		}
		Button rateButton = Make("rateButton").AddComponent<Button>();
		rateButton.interactable = false;
		return Add<RateUs>(root, r =>
		{
			r.countDelay = countDelay;
			r.Canvas = canvas.AddComponent<Canvas>();
			r.panel = panel;
			r.audioSource = root.AddComponent<AudioSource>();
			r.textUp = Make("up").AddComponent<Text>();
			r.textDown = Make("down").AddComponent<Text>();
			r.rateButton = rateButton;
			r.mlStars = stars;
			r.ml_RateLangData.Add(new RateData { lang = C_Enums.Local.ENG, textUp = "Rate", textDown = "us", voise = Clip("eng") });
			r.ml_RateLangData.Add(new RateData { lang = C_Enums.Local.RUS, textUp = "Oceni", textDown = "nas", voise = Clip("rus") });
		});
	}

	/// <summary>The sprite rate window at y = 10: stars named 0-4 at local y = 0, OK at (2, -2) and
	/// Exit at (4, -2), labels for ENG and RUS, a screen-wide block.</summary>
	public static CK_RateUs CKRateUs(int showCount)
	{
		GameObject window = Make("ck", "Untagged", new Vector3(0, 10, 0));
		window.AddComponent<SpriteRenderer>();
		List<GameObject> stars = new List<GameObject>();
		for (int i = 0; i < 5; i++)
		{
			GameObject star = Make(i.ToString(), "Rate_Star", new Vector3(-4 + 1.5f * i, 0, -1), window.transform);
			star.AddComponent<BoxCollider>();
			star.AddComponent<SpriteRenderer>();
			stars.Add(star);
		}
		GameObject ok = Make("ok", "Rate_Ok", new Vector3(2, -2, -1), window.transform);
		ok.AddComponent<SpriteRenderer>();
		GameObject exit = Make("exit", "Rate_Exit", new Vector3(4, -2, -1), window.transform);
		List<BoxCollider> buttons = new List<BoxCollider> { ok.AddComponent<BoxCollider>(), exit.AddComponent<BoxCollider>() };
		buttons[0].enabled = false;
		// The block covers the screen in front of the menu and is off until the window shows.
		BoxCollider2D block = Make("block", "Untagged", new Vector3(0, 0, -5)).AddComponent<BoxCollider2D>();
		block.size = new Vector2(20, 12);
		block.enabled = false;
		return Add<CK_RateUs>(window, c =>
		{
			c.ShowCount = showCount;
			c.AppPackageNAme = "com.example.game";
			c.mt_Label0 = Label("label0", window);
			c.mt_Label1 = Label("label1", window);
			c.msr_Dark = Make("dark").AddComponent<SpriteRenderer>();
			c.m_Block = block;
			c.buttonRate = ok;
			c.ml_ListGO = stars;
			c.ml_buttonList = buttons;
			c.ml_Ratelang.Add(new CK_RateUsLang { me_Local = CK_Enums.Local.ENG, RateUsText0 = "Rate", RateUsText1 = "us" });
			c.ml_Ratelang.Add(new CK_RateUsLang { me_Local = CK_Enums.Local.RUS, RateUsText0 = "Oceni", RateUsText1 = "nas" });
		});
	}

	static TextMesh Label(string name, GameObject parent)
	{
		GameObject go = Make(name, parent: parent.transform);
		go.AddComponent<Renderer>();
		return go.AddComponent<TextMesh>();
	}
}
