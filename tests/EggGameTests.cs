/*
 * Exercises the "ce" egg-catching scene. Build makes an egg prefab, four hens, a catch object, a
 * crash object and an end menu, and wires them to C_GameControler and C_DestrEgg. The tests use
 * NextEgg to wait until an egg is sent down a chute, tap a hen to pick it, then deliver
 * OnTriggerEnter with the egg's collider to the catch or crash object. They check the score text,
 * the life sprites, the end menu and the level that loads.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class EggGameTests
{
	static readonly Vector3 k_Spawn = new Vector3(0, 4, 0);
	C_GameControler m_Game;
	GameObject m_Catch, m_Crash, m_Player;
	C_DestrEgg m_Destr;
	TextMesh m_Score, m_Score1;

	/// <summary>
	/// Hens four apart at y = -2: Hen(0) is at x = -6 and Hen(3) at x = 6; the index is compared
	/// with an egg's s_id.
	/// </summary>
	static Vector3 Hen(int i) { return new Vector3(-6 + 4 * i, -2, 0); }

	/// <summary>The "ce" scene: the controller with its egg prefab, four hens, the catching and the
	/// crash colliders, the score texts and the end menu at y = 10 with its three buttons.</summary>
	void Build(bool sound = true)
	{
		Host.Reset();
		// Host.Reset turns sound on, and this then chooses it for the scene.
		C_ControlMenu.zvuk = sound;
		GameObject prefab = GameObject.CreatePrefab("egg");
		// The body is the prefab child tagged "egg". Eggs on it keeps the root as ms_Main, whose
		// position the tests set and read.
		GameObject child = Host.Make("egg1", "egg", Vector3.zero, prefab.transform);
		child.AddComponent<BoxCollider>();
		Animator eggAnimator = child.AddComponent<Animator>();
		Host.Add<Eggs>(child, e => { e.ma_Animator = eggAnimator; e.ms_Main = prefab.transform; });
		for (int i = 0; i < 4; i++)
			Host.Make("курица_0" + (i + 1), "chicken", Hen(i)).AddComponent<BoxCollider2D>();
		m_Player = Host.Make("player", "Player");
		m_Player.AddComponent<Animator>();
		GameObject go = Host.Make("game");
		go.AddComponent<AudioSource>();
		m_Game = Host.Add<C_GameControler>(go, g =>
		{
			g.ms_EggParent = Host.Make("spawn", "Untagged", k_Spawn).transform;
			g.ms_PrefabEgg = prefab;
			g.player = m_Player;
			g.d_egg_view1 = Host.Make("view1").AddComponent<SpriteRenderer>().gameObject;
			g.d_egg_view2 = Host.Make("view2").AddComponent<SpriteRenderer>().gameObject;
			g.audio1 = Host.Make("music");
			g.ml_Audio = new List<AudioClip> { Host.Clip("a0"), Host.Clip("a1"), Host.Clip("a2"), Host.Clip("a3") };
			g.eggmove = Host.Clip("move");
			g.sound = Host.Clip("tap");
		});
		m_Score = Host.Make("score", "score").AddComponent<TextMesh>();
		m_Catch = Host.Make("catch");
		Host.Add<C_Col>(m_Catch, c => c.sound = Host.Clip("catch"));
		// The menu waits at y = 10, so its buttons at local y = -3 sit at world y = 7, where the
		// end-menu test taps them.
		Transform menu = Host.Make("menu", "Untagged", new Vector3(0, 10, 0)).transform;
		m_Score1 = Host.Make("score1", "score1", Vector3.zero, menu).AddComponent<TextMesh>();
		string[] buttons = { "repeat", "menu", "exit" };
		for (int i = 0; i < 3; i++)
			Host.Make(buttons[i], buttons[i], new Vector3(-4 + 4 * i, -3, 0), menu).AddComponent<BoxCollider2D>();
		m_Crash = Host.Make("crash");
		m_Destr = Host.Add<C_DestrEgg>(m_Crash, d =>
		{
			d.dest_egg = Sprite("dest");
			d.score_egg1 = Sprite("egg1"); d.score_egg2 = Sprite("egg2"); d.score_egg3 = Sprite("egg3");
			d.score_egg_dest1 = Sprite("dest1"); d.score_egg_dest2 = Sprite("dest2"); d.score_egg_dest3 = Sprite("dest3");
			d.menu = menu;
			d.smoothing_menu = 20;
			d.sound = Host.Clip("crash");
		});
		// A frame with no elapsed time, so the scripts run once before the tests start.
		Engine.Step(0);
	}

	static GameObject Sprite(string name) { return Host.Make(name).AddComponent<SpriteRenderer>().gameObject; }

	/// <summary>Runs until a new egg is sent down a chute and returns it.</summary>
	Eggs NextEgg()
	{
		// Eggs busy before the wait are left out, so only a newly sent egg counts.
		List<Eggs> busy = m_Game.ml_Eggs.Where(e => e.m_IsBusy).ToList();
		// Waits at most 100 frames, or 5 s, and returns null if no egg is sent by then.
		for (int i = 0; i < 100; i++)
		{
			Engine.Step(Host.k_Frame);
			Eggs sent = m_Game.ml_Eggs.FirstOrDefault(e => e.m_IsBusy && !busy.Contains(e));
			if (sent != null) return sent;
		}
		return null;
	}

	/// <summary>
	/// Delivers the egg body's box collider to every script on the target, as a trigger contact
	/// would.
	/// </summary>
	static void Contact(GameObject target, Eggs egg) { target.SendMessage("OnTriggerEnter", egg.GetComponent<BoxCollider>()); }

	[Fact]
	public void RoundOfCatchesAndCrashesEndsWithTheMenu()
	{
		Build();
		// Twenty distinct roots mean the controller holds twenty separate egg copies.
		Assert.Equal(20, m_Game.ml_Eggs.Select(e => e.ms_Main).Distinct().Count());
		Host.Run(3.9f);
		Assert.DoesNotContain(m_Game.ml_Eggs, e => e.m_IsBusy);
		Eggs first = NextEgg();
		Assert.True(first.ma_Animator.GetBool("egg" + (first.s_id + 1)));
		// Only the sent egg has its chute flag set, "egg" + (s_id + 1): s_id 2 sets "egg3".
		Assert.Single(m_Game.ml_Eggs, e => e.ma_Animator.GetBool("egg" + (e.s_id + 1)));

		// Tapping the hen at the egg's chute records its index in the static check_chiken.
		Host.Tap(Hen(first.s_id));
		Assert.Equal(first.s_id, C_GameControler.check_chiken);
		// The root is moved off the spawn, so the catch is seen to return it to k_Spawn.
		first.ms_Main.position = new Vector3(3, -3, 0);
		Contact(m_Catch, first);
		Assert.Equal("001", m_Score.text);
		Assert.False(first.m_IsBusy);
		Assert.Equal(k_Spawn, first.ms_Main.position);

		float sent = Time.time;
		Eggs second = NextEgg();
		// The next egg goes out about 3.9 s after the catch.
		Assert.InRange(Time.time - sent, 3.85f, 3.95f);
		// This is the hen after the egg's, wrapping from 3 to 0, so this catch must score nothing.
		Host.Tap(Hen((second.s_id + 1) % 4));
		Contact(m_Catch, second);
		Assert.Equal("001", m_Score.text);
		Host.Tap(Hen(second.s_id));
		Contact(m_Catch, second);
		Assert.Equal("002", m_Score.text);

		// Three crashes each turn a score egg into its broken sprite, and the third loses the
		// game.
		Contact(m_Crash, NextEgg());
		Assert.True(m_Destr.score_egg_dest1.GetComponent<Renderer>().enabled);
		Assert.False(m_Destr.score_egg1.GetComponent<Renderer>().enabled);
		Contact(m_Crash, NextEgg());
		Assert.False(m_Destr.score_egg2.GetComponent<Renderer>().enabled);
		Contact(m_Crash, NextEgg());
		Assert.False(m_Destr.score_egg3.GetComponent<Renderer>().enabled);
		Assert.True(C_DestrEgg.lose);
		// After the loss the player is inactive, and no active object keeps the chicken or egg
		// tag, because FindGameObjectsWithTag skips objects that are inactive in the hierarchy.
		Assert.False(m_Player.activeSelf);
		Assert.Empty(GameObject.FindGameObjectsWithTag("chicken"));
		Assert.Empty(GameObject.FindGameObjectsWithTag("egg"));
		Host.Run(1f);
		Assert.Equal(Vector3.zero, m_Destr.menu.position);
		Assert.Equal("Score: 002", m_Score1.text);
		// No egg is sent after the loss.
		Assert.Null(NextEgg());
	}

	[Fact]
	public void EndMenuTapsHandlersAndEscapeLeave()
	{
		string[] buttons = { "repeat", "menu", "exit" };
		string[] levels = { "ce", "selection of games", "selection of games" };
		for (int i = 0; i < 3; i++)
		{
			Build();
			// The menu has not moved, so each button is tapped where it waits, at y = 7.
			Host.Tap(new Vector3(-4 + 4 * i, 7, 0));
			// Each Build renews ManagerGoogle, so each tap counts exactly one interstitial.
			Assert.Equal(1, ManagerGoogle.Instance.interstitials);
			Assert.Equal(levels[i], Application.loadedLevelName);
		}
		Build();
		Host.Key(KeyCode.Escape);
		Assert.Equal("selection of games", Application.loadedLevelName);

		// Made without Host.Add, since C_Menu needs no fields set here.
		C_Menu menu = new GameObject("menu").AddComponent<C_Menu>();
		menu.Main_Menu();
		// A frame passes before the level number is read.
		Engine.Step(Host.k_Frame);
		Assert.Equal(1, Application.loadedLevel);
		menu = new GameObject("menu").AddComponent<C_Menu>();
		menu.Reapet();
		Engine.Step(Host.k_Frame);
		Assert.Equal("ce", Application.loadedLevelName);
		menu.Exit();
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void SoundOffIsSilentAndTheScoreStopsAtItsMaximum()
	{
		Build(false);
		// With a maximum of one, the second catch must leave the score at "001".
		m_Catch.GetComponent<C_Col>().Max_Score = 1;
		// With sound off, the music object is expected inactive from the start.
		Assert.False(m_Game.audio1.activeSelf);
		for (int i = 0; i < 2; i++)
		{
			Eggs egg = NextEgg();
			Host.Tap(Hen(egg.s_id));
			Contact(m_Catch, egg);
		}
		Contact(m_Crash, NextEgg());
		Assert.Equal("001", m_Score.text);
		// With sound off, no one-shot and no play-at-point sound is recorded.
		Assert.Empty(m_Game.GetComponent<AudioSource>().oneShots);
		Assert.Empty(AudioSource.playedAtPoint);
	}
}
