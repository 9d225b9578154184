// Stand-in for the ad service's manager: shows no ads, keeps whether the banner shows and where,
// and counts the interstitials asked for.
using UnityEngine;
using GoogleMobileAds.Api;

public class ManagerGoogle
{
	public static ManagerGoogle Instance = new ManagerGoogle();

	public GameObject purchase_btn;
	public bool bannerShown;
	public AdPosition bannerPosition = AdPosition.Bottom;
	public int interstitials;

	public void ShowSmallBanner()
	{
		bannerShown = true;
	}

	public void HideSmallBanner()
	{
		bannerShown = false;
	}

	public void RepositionBanner(AdPosition position)
	{
		bannerPosition = position;
	}

	public void ShowInterstitial()
	{
		interstitials++;
	}
}
