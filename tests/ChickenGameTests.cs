/*
 * Drives the "c" chicken scene through Host. Build lays out the scene and steps one zero-length
 * frame. Each test then taps, sends trigger messages and runs frames, checking the C_Chicken
 * lists, item positions and Animator parameters. Build has to come first in every test: it resets
 * the engine and renews the ad and analytics services, so counts such as interstitials start from
 * zero.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ChickenGameTests
{
	C_Chicken m_Game;
	GameObject m_Egg, m_Place;

	/// <summary>An item prefab: a parent whose child has the "Item" collider, C_Item and an Animator.</summary>
	static GameObject Prefab(int id)
	{
		// The root is a prefab and stays out of the scene. Parenting the body to it takes the body
		// out too, so only copies made by Instantiate join the scene.
		GameObject root = GameObject.CreatePrefab("item" + id);
		GameObject child = Host.Make("body", "Item", Vector3.zero, root.transform);
		child.AddComponent<BoxCollider>();
		Animator animator = child.AddComponent<Animator>();
		// One Animator is shared by C_Item on the body and C_CollContr on the root, so what either
		// script sets shows in the same parameters.
		Host.Add<C_Item>(child, i => { i.m_Id = id; i.ma_Animator = animator; });
		Host.Add<C_CollContr>(root, c => c.ma_Animator = animator);
		return root;
	}

	/// <summary>The "c" scene: C_Chicken with its prefabs, an egg at (4, 0), the button and a death place.</summary>
	void Build()
	{
		Host.Reset();
		GameObject go = Host.Make("game");
		go.AddComponent<AudioSource>();
		m_Game = Host.Add<C_Chicken>(go, c =>
		{
			c.ml_Prefab = new List<GameObject> { Prefab(0), Prefab(1) };
			c.audio1 = Host.Make("music");
			c.smoothing_chick = 4;
			c.ml_EggsSound = new List<AudioClip> { Host.Clip("egg") };
			c.ml_EggsChich = new List<AudioClip> { Host.Clip("chick") };
		});
		// Instantiate returns the GameObject copy because the original is a GameObject, and puts
		// its root at (4, 0), where the egg checks tap.
		m_Egg = (GameObject)Object.Instantiate(m_Game.ml_Prefab[1], new Vector3(4, 0, 0), Quaternion.identity);
		Host.Make("button", "button", new Vector3(7, 4, 0)).AddComponent<BoxCollider>();
		m_Place = Host.Make("death", "deathplace", new Vector3(0, 4, 0));
		m_Place.AddComponent<BoxCollider>();
		m_Place.AddComponent<BoxCollider2D>();
		// A frame with no elapsed time, so the scene's scripts run once before any test step moves
		// the clock.
		Engine.Step(0);
	}

	/// <summary>
	/// The body is the root's first child, the one Prefab gives the Animator and C_Item.
	/// </summary>
	static T Body<T>(GameObject item) { return item.transform.GetChild(0).GetComponent<T>(); }

	[Fact]
	public void TapsReplaceChickensAndWalkEggs()
	{
		Build();
		GameObject first = Assert.Single(m_Game.ml_Chicken);
		Assert.Equal(Vector3.zero, first.transform.position);
		Animator firstAnimator = Body<Animator>(first);
		Host.Tap(Vector3.zero);
		Assert.True(firstAnimator.GetBool("drop"));
		Assert.Equal(2, m_Game.ml_Chicken.Count);
		Assert.Equal(Vector3.zero, m_Game.ml_Chicken[1].transform.position);
		for (int i = 0; i < 9; i++) Host.Tap(Vector3.zero);
		Assert.Equal(10, m_Game.ml_Chicken.Count);
		// The first chicken now reads false, which the Object bool operator gives only for a null
		// or destroyed object.
		Assert.False(first);

		Animator eggAnimator = Body<Animator>(m_Egg);
		Host.Tap(new Vector3(4, 0, 0));
		Assert.Equal(new Vector3(4, 0, 0), Assert.Single(m_Game.ml_Eggs).transform.position);
		Assert.Equal(1, eggAnimator.GetInteger("motion"));
		// Host.Run(1f) steps 20 frames of 0.05 s, since it stops 0.001 s short of the full second.
		Host.Run(1f);
		Assert.NotEqual(new Vector3(4, 0, 0), m_Egg.transform.position);
		Host.Run(4.3f);
		Vector3 end = m_Egg.transform.position;
		Assert.InRange(end.x, -7.84f, 7.84f);
		Assert.InRange(end.y, -4.5f, 4.5f);
		Assert.Contains(Body<Animator>(m_Game.ml_Eggs[0]).GetInteger("motion"), new[] { 2, 3 });

		Host.Tap(new Vector3(7, 4, 0));
		Assert.Equal(1, ManagerGoogle.Instance.interstitials);
		Assert.Equal("selection of games", Application.loadedLevelName);
		// Rebuilding renews the scene and the services, so the Escape key is checked on its own.
		Build();
		Host.Key(KeyCode.Escape);
		Assert.Equal("selection of games", Application.loadedLevelName);
	}

	[Fact]
	public void DeathPlaceMovesItemsAndStopsTheWalks()
	{
		Build();
		Transform item = m_Egg.transform.GetChild(0);
		// SendMessage calls OnTriggerEnter on every script of the body, as a contact with the
		// death place's box would.
		item.SendMessage("OnTriggerEnter", m_Place.GetComponent<BoxCollider>());
		Vector3 moved = m_Egg.transform.position;
		Assert.InRange(moved.x, -4f, 4f);
		Assert.InRange(moved.y, -2f, 1.4f);
		Assert.Equal(0, item.GetComponent<Animator>().GetInteger("motion"));

		Host.Tap(moved);
		Host.Run(0.2f);
		// The stay message goes to the root, where C_CollContr sits.
		m_Egg.SendMessage("OnTriggerStay2D", m_Place.GetComponent<BoxCollider2D>());
		Engine.Step(Host.k_Frame);
		Vector3 stopped = m_Egg.transform.position;
		Host.Run(1f);
		Assert.Equal(stopped, m_Egg.transform.position);
		Assert.False(C_CollContr.flag);

		// C_DeatPlace on the item's body sends it walking when the death place touches it.
		Host.Add<C_DeatPlace>(item.gameObject);
		Engine.Step(Host.k_Frame);
		item.SendMessage("OnTriggerEnter", m_Place.GetComponent<BoxCollider>());
		Assert.Equal(1, item.GetComponent<Animator>().GetInteger("motion"));
		Vector3 touched = m_Egg.transform.position;
		Host.Run(1f);
		Assert.NotEqual(touched, m_Egg.transform.position);
	}
}
