/*
 * Tests the menu controllers C_ControlMenu, Game and C_Selector, and the selection tiles. Tap2D
 * makes an object whose name and tag are the same string, with a 2D collider for taps to hit.
 * Handlers are called directly or reached by tapping positions. Level loads by name take one
 * frame, so the tests step Host.k_Frame before checking Application.loadedLevelName.
 */
using System.Collections.Generic;
using DordeTia;
using UnityEngine;
using Xunit;

public class MenuTests
{
	static GameObject Tap2D(string tag, Vector3 position)
	{
		GameObject go = Host.Make(tag, tag, position);
		go.AddComponent<BoxCollider2D>();
		return go;
	}

	[Fact]
	public void ControlMenuHandlers()
	{
		Host.Reset();
		RateUs rate = Host.RateUs(0);
		GameObject menu = Host.Make("control"), purchase = Host.Make("purchase");
		List<GameObject> icons = new List<GameObject> { Host.Make("off"), Host.Make("on") };
		C_ControlMenu control = Host.Add<C_ControlMenu>(menu, c =>
		{
			c.sound = menu.AddComponent<AudioSource>();
			c.ml_OnOffSound = icons;
			c.purchase_btn = purchase;
		});
		Engine.Step(0);
		// At start the control menu hands its purchase button to ManagerGoogle and reports one
		// analytics screen.
		Assert.Same(purchase, ManagerGoogle.Instance.purchase_btn);
		Assert.Equal("Hippo3v1", Assert.Single(GoogleAnalytics.Instance.screens));
		Assert.True(control.sound.isPlaying);
		Assert.True(icons[1].activeSelf && !icons[0].activeSelf);

		control.f_VolOff();
		// A single Assert.False over an OR passes only if zvuk is off, the music is stopped,
		// icons[1] is hidden and icons[0] is shown.
		Assert.False(C_ControlMenu.zvuk || control.sound.isPlaying || icons[1].activeSelf || !icons[0].activeSelf);
		control.f_VolOn();
		Assert.True(C_ControlMenu.zvuk && control.sound.isPlaying && icons[1].activeSelf && !icons[0].activeSelf);

		// f_Star opens the RateUs panel, which has slid to y 0 within 0.6 s.
		control.f_Star();
		Host.Run(0.6f);
		Assert.Equal(0f, rate.panel.anchoredPosition.y);

		control.f_Web();
		Assert.Equal("market://search?q=pub:Example+Studio", Assert.Single(Application.openedURLs));
		// f_Ads records one refusal with BillingManager and makes the purchase button active.
		control.f_Ads();
		Assert.Equal("admob", Assert.Single(BillingManager.Instance.refused));
		Assert.True(purchase.activeSelf);
		control.f_Back();
		Assert.True(Application.quitRequested);

		string[] levels = { "diver", "ce", "c" };
		System.Action[] handlers = { control.f_Diver, control.f_Eggs, control.f_CHiken };
		for (int i = 0; i < 3; i++)
		{
			handlers[i]();
			Engine.Step(Host.k_Frame);
			Assert.Equal(levels[i], Application.loadedLevelName);
		}
	}

	[Fact]
	public void StartMenuTapsAndHandlers()
	{
		Host.Reset();
		Application.systemLanguage = SystemLanguage.Russian;
		CK_RateUs ck = Host.CKRateUs(1);
		GameObject go = Host.Make("game");
		List<GameObject> icons = new List<GameObject> { Host.Make("on"), Host.Make("off") };
		Game game = Host.Add<Game>(go, g => { g.sound = go.AddComponent<AudioSource>(); g.ml_OnOffSound = icons; });
		// One position per tap target: five along y = -4 and the star above at y = 4.
		Vector3 exit = new Vector3(-6, -4, 0), web = new Vector3(-3, -4, 0), vol0 = new Vector3(0, -4, 0), vol1 = new Vector3(3, -4, 0), play = new Vector3(6, -4, 0), star = new Vector3(0, 4, 0);
		Tap2D("exit", exit);
		Tap2D("star", star);
		Tap2D("web", web);
		Tap2D("vol0", vol0);
		Tap2D("vol1", vol1);
		Tap2D("play", play);
		Engine.Step(0);
		Assert.Equal("Hippo3v1", Assert.Single(GoogleAnalytics.Instance.screens));
		Assert.Equal(CK_Enums.Local.RUS, ck.me_Locale);

		// The exit tap opens the CK_RateUs window, which is at y 0 after 1.2 s. While it is open,
		// the web tap opens nothing.
		Host.Tap(exit);
		Host.Run(1.2f);
		Assert.Equal(0f, ck.transform.position.y);
		Host.Tap(web);
		Assert.Empty(Application.openedURLs);
		// Closed by its Exit, the window stays shut on the next "exit" and leaves the menu free.
		Host.Tap(new Vector3(4, -2, 0));
		Host.Tap(exit);
		Host.Tap(star);
		Assert.Equal(666, CK_RateUs.f_GetKey(CK_RateUs.k_RateButton));
		Assert.Equal("market://details?id=com.valreto.JalnonixGames", Assert.Single(Application.openedURLs));
		Host.Tap(web);
		Assert.Equal("market://search?q=pub:Sample+Studio", Application.openedURLs[1]);
		// vol0 stops the music and shows icons[1]; vol1 restarts it and shows icons[0].
		Host.Tap(vol0);
		Assert.True(!game.sound.isPlaying && icons[1].activeSelf && !icons[0].activeSelf);
		Host.Tap(vol1);
		Assert.True(game.sound.isPlaying && icons[0].activeSelf && !icons[1].activeSelf);

		game.f_Rate();
		game.f_Site();
		// f_Rate and f_Site open the same two URLs as the star and web taps, in the same order.
		Assert.Equal(new[] { Application.openedURLs[0], Application.openedURLs[1] }, Application.openedURLs.GetRange(2, 2));

		// The play tap shows one interstitial and loads level 2 at once, while startGame and
		// startGame2 load named scenes one frame later.
		Host.Tap(play);
		Assert.Equal(1, ManagerGoogle.Instance.interstitials);
		Assert.Equal(2, Application.loadedLevel);
		game.startGame();
		Engine.Step(Host.k_Frame);
		Assert.Equal("ce", Application.loadedLevelName);
		game.startGame2();
		Engine.Step(Host.k_Frame);
		Assert.Equal("c", Application.loadedLevelName);
	}

	/// <summary>
	/// The tiles of the selection screen, rebuilt by each BuildSelection.
	/// </summary>
	List<GameObject> m_Tiles;

	void BuildSelection()
	{
		Host.Reset();
		// The parent starts 10 units up, so the tiles begin off screen and slide into place.
		GameObject parent = Host.Make("scenes", "Untagged", new Vector3(0, 10, 0));
		m_Tiles = new List<GameObject>();
		for (int i = 0; i < 3; i++)
		{
			GameObject tile = Host.Make("tile" + i, "Untagged", Vector3.zero, parent.transform);
			tile.AddComponent<BoxCollider2D>().enabled = false;
			// Each tile's type is the running count, so the three tiles get 0, 1 and 2.
			Host.Add<C_SelecorType>(tile, t => t.me_ButtonType = (C_Enums.Selecor)m_Tiles.Count);
			m_Tiles.Add(tile);
		}
		Tap2D("exit", new Vector3(7, 4, 0));
		Host.Add<C_Selector>(Host.Make("selector"), s =>
		{
			s.mv_parrent_scenes = parent;
			s.mv_delta_jump = new Vector3(0, 1, 0);
			s.mv_smoothing_menu = 20;
			s.mv_delta_jum = 10;
			s.ml_scenes = m_Tiles;
			s.ml_position = new List<Vector3> { new Vector3(-4, 0, 0), new Vector3(0, 0, 0), new Vector3(4, 0, 0) };
		});
	}

	[Fact]
	public void SelectionSlidesTilesInAndLoadsTheChosenGame()
	{
		BuildSelection();
		Engine.Step(0);
		// After 2 s each tile is within 0.05 of its ml_position target, and each one's collider
		// can be hit.
		Host.Run(2f);
		for (int i = 0; i < 3; i++)
			Assert.True(Vector3.Distance(m_Tiles[i].transform.position, new Vector3(-4 + 4 * i, 0, 0)) <= 0.05f);
		// Pressing tile 0 already loads level 5 and scales it to 0.9; tapping tile 2 later loads
		// level 3.
		Host.Press(new Vector3(-4, 0, 0));
		Assert.Equal(0.9f, m_Tiles[0].transform.localScale.x);
		Assert.Equal(5, Application.loadedLevel);

		BuildSelection();
		Engine.Step(0);
		Host.Run(2f);
		Host.Tap(new Vector3(4, 0, 0));
		Assert.Equal(3, Application.loadedLevel);

		// Without Engine.Step or any elapsed time, the exit tap and Escape still work: an
		// interstitial is shown and "m" is loaded.
		BuildSelection();
		Host.Tap(new Vector3(7, 4, 0));
		Assert.Equal(1, ManagerGoogle.Instance.interstitials);
		Assert.Equal("m", Application.loadedLevelName);

		BuildSelection();
		Host.Key(KeyCode.Escape);
		Assert.Equal("m", Application.loadedLevelName);
	}
}
