/*
 * Plays the "diver" scene through Host. Build wires the diver, its touch controller and the game
 * controller to shared objects such as the animator, blick, finger and menu. The tests then tap
 * world points, which Host turns into a press frame and a release frame, run whole seconds, and
 * send tentacle contacts straight to the diver. The assertions follow the diver along the floor
 * steps to the pearl and back, the lives shown by perl1 to perl3, the score texts, and the level
 * each end-menu button loads.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class DiverGameTests
{
	/// <summary>
	/// k_Start is where the diver begins and where it returns after a hit; k_Floor is the first
	/// floor point and k_Pearl the last of the four steps.
	/// </summary>
	static readonly Vector3 k_Start = new Vector3(0, 3.5f, 0), k_Floor = new Vector3(-6, -3, 0), k_Pearl = new Vector3(5, -3, 0);
	/// <summary>
	/// Tap targets: k_Top lies inside the top box, while k_Bottom, k_Right and k_Left lie inside
	/// the bottom box near its middle and side edges.
	/// </summary>
	static readonly Vector3 k_Top = new Vector3(-6, 4, 0), k_Bottom = new Vector3(0, -4, 0), k_Right = new Vector3(7, -4, 0), k_Left = new Vector3(-7, -4, 0);
	C_GameController m_Game;
	C_TouchController m_Touch;
	GameObject m_Tutor, m_Pearl, m_Tent;
	List<Animator> m_Octopus;
	TextMesh m_Score, m_Score1;

	static GameObject Box(string name, string tag, Vector3 position, Vector2 size, Transform parent = null)
	{
		GameObject go = Host.Make(name, tag, position, parent);
		go.AddComponent<BoxCollider2D>().size = size;
		return go;
	}

	/// <summary>The "diver" scene: the tagged objects, the top and bottom of the screen, the pearl at the
	/// last of four steps, the diver with its touch controller, the score texts and the end menu.</summary>
	void Build()
	{
		Host.Reset();
		// dead is static, so it is cleared here for each new scene.
		C_TouchController.dead = false;
		foreach (string tag in new[] { "open", "bubble", "close", "helmet" }) Host.Make(tag, tag).AddComponent<SpriteRenderer>();
		// The pearl sits one unit in front of k_Pearl on z.
		m_Pearl = Box("pearl", "pearl", k_Pearl + new Vector3(0, 0, -1), new Vector2(1, 1));
		m_Pearl.AddComponent<SpriteRenderer>();
		Box("top", "top", new Vector3(0, 4, 0), new Vector2(17, 2));
		// Centred at y = -1 with height 8, the bottom box spans y -5 to 3; the top box spans y 3
		// to 5; both are 17 wide.
		Box("bottom", "bottom", new Vector3(0, -1, 0), new Vector2(17, 8));
		m_Score = Host.Make("score", "score").AddComponent<TextMesh>();
		m_Score.text = "000";
		// The end menu waits at y = 10. Its buttons at local y = -3 reach world y = -3 only once
		// the menu moves to the origin, which the tentacle test checks before tapping them.
		Transform menu = Host.Make("menu", "Untagged", new Vector3(0, 10, 0)).transform;
		m_Score1 = Host.Make("score1", "score1", Vector3.zero, menu).AddComponent<TextMesh>();
		string[] buttons = { "repeat", "menu", "exit" };
		for (int i = 0; i < 3; i++) Box(buttons[i], buttons[i], new Vector3(-4 + 4 * i, -3, -2), new Vector2(1, 1), menu);
		GameObject rakushki = Host.Make("shells");
		for (int i = 0; i < 2; i++) Host.Make("shell", parent: rakushki.transform).AddComponent<SpriteRenderer>();
		m_Tutor = Host.Make("tutor");
		// Two octopus animators, expected off at the start and on once the tutor goes.
		m_Octopus = new List<Animator> { Host.Make("oct").AddComponent<Animator>(), Host.Make("oct").AddComponent<Animator>() };
		List<AudioClip> clips = new List<AudioClip>();
		for (int i = 0; i < 8; i++) clips.Add(Host.Clip("d" + i));
		GameObject diver = Host.Make("diver", "player", k_Start);
		diver.AddComponent<AudioSource>();
		Animator anim = diver.AddComponent<Animator>();
		GameObject blick = Host.Make("blick"), finger = Host.Make("finger");
		// Host.Add sets these fields while the diver is inactive, so Awake already sees them.
		m_Touch = Host.Add<C_TouchController>(diver, t =>
		{
			t.perl1 = Host.Make("perl1").AddComponent<SpriteRenderer>().gameObject;
			t.perl2 = Host.Make("perl2").AddComponent<SpriteRenderer>().gameObject;
			t.perl3 = Host.Make("perl3").AddComponent<SpriteRenderer>().gameObject;
			t.menu = menu;
			t.smoothing_menu = 20;
			t.anim = anim;
			t.blick = blick;
			t.finger_boat = finger;
			t.ml_Audio = new List<AudioClip> { Host.Clip("hit"), Host.Clip("over") };
		});
		GameObject go = Host.Make("game");
		go.AddComponent<AudioSource>();
		m_Game = Host.Add<C_GameController>(go, g =>
		{
			g.player = diver.transform;
			g.smoothing_menu = 10;
			g.Tutor = m_Tutor;
			g.blick = blick;
			g.finger_boat = finger;
			g.rakushki = rakushki;
			g.ml_Audio = clips;
			// Four floor steps three units apart at y = -3; the tests expect each side tap to move
			// one step, and the last step is k_Pearl.
			g.ml_StepsToPerl = new List<Vector3> { new Vector3(-4, -3, 0), new Vector3(-1, -3, 0), new Vector3(2, -3, 0), k_Pearl };
			g.mv_FirstPointDno = k_Floor;
			g.mv_RightScale = Vector3.one;
			g.mv_LeftScale = new Vector3(-1, 1, 1);
			g.ma_Anim_Player = anim;
			g.ma_Anim_Buuble = Host.Make("bubbles").AddComponent<Animator>();
			g.ml_Anim_Oct = m_Octopus.ConvertAll(a => a.gameObject);
			g.audio1 = Host.Make("music");
		});
		m_Tent = Host.Make("tentacle", "tent");
		m_Tent.AddComponent<BoxCollider>();
		// A frame with no elapsed time, so the scripts run once before the tests start.
		Engine.Step(0);
	}

	Vector3 Diver { get { return m_Game.player.position; } }

	void Move(Vector3 tap, int taps = 1)
	{
		for (int i = 0; i < taps; i++)
		{
			Host.Tap(tap);
			// Each tap is followed by 20 frames, a second, which is enough for the move checked
			// after it.
			Host.Run(1f);
		}
	}

	void Hit()
	{
		// Delivers the tentacle's collider to every script on the diver, as a touch would; the
		// second of frames that follows covers the return to k_Start.
		m_Touch.SendMessage("OnTriggerEnter", m_Tent.GetComponent<BoxCollider>());
		Host.Run(1f);
	}

	[Fact]
	public void WholeDiveScoresThePearl()
	{
		Build();
		Assert.True(m_Tutor.activeSelf);
		Assert.False(m_Octopus[0].enabled);
		Host.Run(5.1f);
		Assert.False(m_Tutor.activeSelf);
		Assert.True(m_Octopus[1].enabled);
		Assert.Equal(-15, m_Game.rakushki.transform.GetChild(1).GetComponent<SpriteRenderer>().sortingOrder);

		Move(k_Bottom);
		Assert.Equal(k_Floor, Diver);
		Assert.True(m_Game.helmet.GetComponent<Renderer>().enabled);
		Move(k_Right);
		Assert.Equal(m_Game.ml_StepsToPerl[0], Diver);
		// The pearl's collider stays off until the diver stands on the last step.
		Assert.False(m_Pearl.GetComponent<Collider2D>().enabled);
		Move(k_Right, 3);
		Assert.Equal(k_Pearl, Diver);
		Assert.True(m_Pearl.GetComponent<Collider2D>().enabled);
		// Tapping the pearl takes it: its renderer turns off, and the point shows only once the
		// diver is back at k_Start as "001".
		Move(k_Pearl);
		Assert.False(m_Pearl.GetComponent<Renderer>().enabled);
		Move(k_Left, 3);
		Assert.Equal(m_Game.ml_StepsToPerl[0], Diver);
		Move(k_Left);
		Assert.Equal(k_Floor, Diver);
		Move(k_Top);
		Assert.Equal(k_Start, Diver);
		Assert.Equal("001", m_Score.text);
	}

	[Fact]
	public void TentaclesTakeLivesThenTheEndMenuLeaves()
	{
		Build();
		Host.Run(5.1f);
		Move(k_Bottom);
		m_Touch.SendMessage("OnTriggerEnter", m_Tent.GetComponent<BoxCollider>());
		Host.Run(0.3f);
		// Shortly after the hit the diver has left the floor point, and by 0.9 s it is back at
		// k_Start.
		Assert.True(Diver.x > k_Floor.x && Diver.y != k_Floor.y);
		Host.Run(0.6f);
		Assert.Equal(k_Start, Diver);
		// The lives show as perl1 to perl3, and each hit hides the next one.
		Assert.False(m_Touch.perl1.GetComponent<Renderer>().enabled);
		Assert.True(m_Touch.perl2.GetComponent<Renderer>().enabled);
		Hit();
		Assert.False(m_Touch.perl2.GetComponent<Renderer>().enabled);
		Hit();
		Assert.False(m_Touch.perl3.GetComponent<Renderer>().enabled);
		Assert.Equal(Vector3.zero, m_Touch.menu.position);
		Assert.Equal("000", m_Score1.text);
		// Both boxes are expected off once the end menu is up.
		Assert.False(m_Touch.top.GetComponent<Collider2D>().enabled || m_Touch.bottom.GetComponent<Collider2D>().enabled);

		string[] levels = { "diver", "selection of games", "selection of games" };
		// Round 0 taps repeat on this scene. Later rounds rebuild, wait out the tutor and bring up
		// the menu with three hits before tapping menu or exit. Each Build renews ManagerGoogle,
		// so every round counts one interstitial.
		for (int i = 0; i < 3; i++)
		{
			if (i > 0) { Build(); Host.Run(5.1f); Hit(); Hit(); Hit(); }
			Host.Tap(new Vector3(-4 + 4 * i, -3, 0));
			Assert.Equal(1, ManagerGoogle.Instance.interstitials);
			Assert.Equal(levels[i], Application.loadedLevelName);
		}
		Build();
		Host.Key(KeyCode.Escape);
		Assert.Equal("selection of games", Application.loadedLevelName);
	}

	[Fact]
	public void TopWaitsForThePearlAndALostPearlScoresNothing()
	{
		Build();
		// A tap before the tutor's time dismisses it and starts the first octopus without moving
		// the diver.
		Host.Tap(k_Bottom);
		Assert.False(m_Tutor.activeSelf);
		Assert.True(m_Octopus[0].enabled);
		Assert.Equal(k_Start, Diver);
		Move(k_Top);
		Assert.Equal(k_Start, Diver);
		Move(k_Bottom);
		// (0, 4) lies in the top box, but without the pearl the diver is expected to stay at floor
		// height.
		Move(new Vector3(0, 4, 0));
		Assert.Equal(k_Floor.y, Diver.y);
		Move(k_Right, 3);
		Move(k_Pearl);
		Assert.True(m_Game.check_perl);
		// A hit while carrying the pearl sends the diver to k_Start and loses the pearl, so the
		// next surfacing still shows "000".
		Hit();
		Assert.Equal(k_Start, Diver);
		Assert.False(m_Game.check_perl);
		Move(k_Top);
		Assert.Equal("000", m_Score.text);

		// Hit at the last step: the next dive cannot take the pearl from the floor.
		Move(k_Bottom);
		// Four right taps from k_Floor reach k_Pearl, where the hit then lands.
		Move(k_Right, 4);
		Hit();
		Move(k_Bottom);
		Move(k_Pearl);
		Assert.False(m_Game.check_perl);
	}

	[Fact]
	public void FishSwimLeftAndWrap()
	{
		Host.Reset();
		GameObject fish = Host.Make("fish", "fish2", new Vector3(-9.9f, 1, 2));
		Host.Add<C_Fish>(fish, f => f.fish = fish.transform);
		Engine.Step(Host.k_Frame);
		// Speed from one frame: if x goes from -9.9 to -9.95, (-9.9 + 9.95) / 0.05 = 1. Rounding
		// to three places absorbs float error.
		float speed = (-9.9f - fish.transform.position.x) / Host.k_Frame;
		Assert.Contains(System.Math.Round(speed, 3), new[] { 1.0, 2.0, 3.0, 4.0 });
		Host.Run(0.5f);
		// After 0.5 s the fish has passed the left edge and reappeared on the right, with z set to
		// 0.
		Assert.InRange(fish.transform.position.x, 7.9f, 10f);
		Assert.Equal(0, fish.transform.position.z);
	}
}
