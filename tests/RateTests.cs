/*
 * Tests the two rating windows. RateUs is a single-instance UI panel that is parked at y 300 and
 * shown at y 0, with its texts and voice chosen by Init. CK_RateUs is a world-space window that
 * shows only after enough launches are counted in PlayerPrefs, and it closes by its OK or Exit
 * collider.
 */
using DordeTia;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RateTests
{
	[Fact]
	public void RatePanelOpensEveryOtherCallAndRatesFromTheFourthStar()
	{
		Host.Reset();
		RateUs rate = Host.RateUs(1);
		GameObject second = Host.Make("second");
		Host.Add<RateUs>(second);
		Engine.Step(0);
		// The second RateUs is destroyed at start, and the first remains RateUs.Instance.
		Assert.False(second);
		Assert.Same(rate, RateUs.Instance);
		Assert.Equal(300f, rate.panel.anchoredPosition.y);

		rate.Init(C_Enums.Local.RUS);
		Assert.Equal("Oceni", rate.textUp.text);
		Assert.Equal("rus", rate.audioSource.clip.name);
		// The first call leaves the panel parked and the second opens it, so it opens on every
		// other call.
		rate.ShowRateWhithDelay();
		Host.Run(0.6f);
		Assert.Equal(300f, rate.panel.anchoredPosition.y);
		// Parked, the panel's stars are out of reach.
		Host.Tap(new Vector3(2, -3, 0));
		Assert.False(rate.rateButton.interactable);
		rate.ShowRateWhithDelay();
		Host.Run(0.6f);
		Assert.Equal(0f, rate.panel.anchoredPosition.y);
		// While the panel is open, child 1 of the canvas is not interactable; after it closes,
		// child 0 is.
		Assert.False(rate.Canvas.transform.GetChild(1).GetComponent<Button>().interactable);
		Assert.True(rate.audioSource.isPlaying);

		// The tap hits the fourth star: stars 0 to 3 go fully opaque, star 4 stays at half alpha
		// and the rate button is enabled.
		Host.Tap(new Vector3(2, -3, 0));
		Assert.Equal(1f, rate.mlStars[3].color.a);
		Assert.Equal(0.5f, rate.mlStars[4].color.a);
		Assert.True(rate.rateButton.interactable);
		rate.RateButton();
		Host.Run(0.6f);
		Assert.Equal(300f, rate.panel.anchoredPosition.y);
		Assert.True(rate.Canvas.transform.GetChild(0).GetComponent<Button>().interactable);
		Assert.Equal("market://details?id=com.valreto.JalnonixGames", Assert.Single(Application.openedURLs));

		// Rated: the panel never opens again.
		for (int i = 0; i < 4; i++) rate.ShowRateWhithDelay();
		Host.Run(0.6f);
		Assert.Equal(300f, rate.panel.anchoredPosition.y);
	}

	/// <summary>
	/// The first attempt leaves the window at y 10. The second Init brings k_Rate to 2, and the
	/// next attempt slides the window to y 0.
	/// </summary>
	static CK_RateUs ShownWindow()
	{
		Host.Reset();
		CK_RateUs ck = Host.CKRateUs(2);
		Engine.Step(0);
		ck.Init(CK_Enums.Local.RUS);
		Assert.Equal("Oceni", ck.mt_Label0.text);
		Assert.Equal("nas", ck.mt_Label1.text);
		ck.f_ShowAtempt();
		Host.Run(1.1f);
		Assert.Equal(10f, ck.transform.position.y);
		ck.Init(CK_Enums.Local.RUS);
		Assert.Equal(2, PlayerPrefs.GetInt(CK_RateUs.k_Rate));
		ck.f_ShowAtempt();
		Host.Run(1.1f);
		Assert.Equal(0f, ck.transform.position.y);
		return ck;
	}

	[Fact]
	public void RateWindowShowsAfterEnoughLaunchesAndClosesByOkOrExit()
	{
		CK_RateUs ck = ShownWindow();
		// The point x = 0.5 selects the fourth star, which enables the OK collider at (2, -2);
		// Exit is at (4, -2).
		Host.Tap(new Vector3(0.5f, 0, 0));
		Assert.Equal(1f, ck.ml_ListGO[3].GetComponent<SpriteRenderer>().color.a);
		Assert.Equal(0.5f, ck.ml_ListGO[4].GetComponent<SpriteRenderer>().color.a);
		Assert.True(ck.buttonRate.GetComponent<BoxCollider>().enabled);
		Host.Tap(new Vector3(2, -2, 0));
		Assert.Equal("market://details?id=com.example.game", Assert.Single(Application.openedURLs));
		Assert.False(ck.gameObject.activeSelf);

		ck = ShownWindow();
		Host.Tap(new Vector3(4, -2, 0));
		Assert.False(ck.gameObject.activeSelf);
		Assert.Empty(Application.openedURLs);

		// Rated, the game keeps the window shut on its next launch.
		CK_RateUs.f_IsRate();
		ck = Host.CKRateUs(2);
		ck.Init(CK_Enums.Local.RUS);
		ck.f_ShowAtempt();
		Host.Run(1.1f);
		Assert.Equal(10f, ck.transform.position.y);
	}
}
