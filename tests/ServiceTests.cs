/*
 * Tests the scene services. C_ScenesInit localizes the rate panel, opens it after a delay, reports
 * a screen, shows a banner at me_layOut and one interstitial. ShowBanner shows or hides the banner
 * depending on its show flag. The border scripts place objects at screen edges, and the keep
 * scripts make objects survive a level load.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

public class ServiceTests
{
	[Fact]
	public void BannersInterstitialRatePanelAndScreens()
	{
		Host.Reset();
		// Ukrainian yields the same text as Russian, while German gets the default text.
		Application.systemLanguage = SystemLanguage.Ukrainian;
		RateUs rate = Host.RateUs(0);
		Host.Add<ShowBanner>(Host.Make("banner"), b => b.show = true);
		C_ScenesInit init = Host.Add<C_ScenesInit>(Host.Make("init"), i => i.me_layOut = AdPosition.Top);
		Engine.Step(0);
		Assert.Equal("Oceni", rate.textUp.text);
		Host.Run(0.6f);
		Assert.Equal(0f, rate.panel.anchoredPosition.y);
		Assert.Equal("game", Assert.Single(GoogleAnalytics.Instance.screens));
		Assert.True(ManagerGoogle.Instance.bannerShown);
		Assert.Equal(AdPosition.Top, ManagerGoogle.Instance.bannerPosition);
		Assert.Equal(1, ManagerGoogle.Instance.interstitials);
		init.me_layOut = AdPosition.BottomLeft;
		// The banner position follows me_layOut, not the argument passed to f_SetPos.
		init.f_SetPos(AdPosition.TopRight);
		Assert.Equal(AdPosition.BottomLeft, ManagerGoogle.Instance.bannerPosition);

		// With show left false, this ShowBanner hides the banner.
		Host.Add<ShowBanner>(Host.Make("hide"));
		Engine.Step(Host.k_Frame);
		Assert.False(ManagerGoogle.Instance.bannerShown);

		Host.Reset();
		Application.systemLanguage = SystemLanguage.German;
		rate = Host.RateUs(0);
		Host.Add<C_ScenesInit>(Host.Make("init"));
		Engine.Step(0);
		Assert.Equal("Rate", rate.textUp.text);
	}

	[Fact]
	public void BordersSitAtTheScreenEdges()
	{
		Host.Reset();
		GameObject delta = Host.Make("delta", "Untagged", new Vector3(3, 0, 0));
		// Seven borders: five c_border sides followed by two Autoborder instances.
		Transform[] borders = new Transform[7];
		for (int i = 0; i < 5; i++)
		{
			c_border.borderSide side = (c_border.borderSide)i;
			borders[i] = Host.Add<c_border>(Host.Make("border", "Untagged", new Vector3(1, 2, 0)), b => { b.me_side = side; b.delta = delta; }).transform;
		}
		borders[5] = Host.Add<Autoborder>(Host.Make("left", "Untagged", new Vector3(1, 2, 0))).transform;
		borders[6] = Host.Add<Autoborder>(Host.Make("right", "Untagged", new Vector3(1, 2, 0)), a => a.me_autoborder = Autoborder.Autoborber.Right).transform;
		Engine.Step(0);
		// The expected half width: 5 * 800 / 480 ≈ 8.333.
		float edge = 5f * 800 / 480;
		// Sides 3 and 4 sit 2 units beyond the edges. Only side 2 moves y, to -5; every other
		// border keeps y = 2.
		float[] x = { -edge, edge, -edge, -edge - 2, edge + 2, -edge, edge };
		for (int i = 0; i < 7; i++)
		{
			Assert.Equal(x[i], borders[i].position.x, 4);
			Assert.Equal(i == 2 ? -5f : 2f, borders[i].position.y, 4);
		}
	}

	[Fact]
	public void KeptObjectsOutliveALevelLoad()
	{
		Host.Reset();
		GameObject[] kept = new GameObject[8];
		for (int i = 0; i < 6; i++) kept[i] = Host.Make("keep" + i);
		for (int i = 0; i < 6; i++) kept[i].AddComponent<C_DontDestroyOnLoad>();
		kept[6] = Host.Make("rate");
		kept[6].AddComponent<C_DontDestroyOnLoadRate>();
		kept[7] = Host.Make("sound");
		kept[7].AddComponent<C_Sound>();
		Application.LoadLevel(1);
		Engine.Step(Host.k_Frame);
		// All eight objects survive the load except kept[5].
		for (int i = 0; i < 8; i++) Assert.Equal(i != 5, (bool)kept[i]);
	}
}
