/*
 * On Start, sets up the rate prompt in Russian on Russian, Ukrainian or Belarusian devices and in
 * English otherwise, then schedules it. It also logs the screen, shows a small banner at me_layOut
 * and calls C_StartGoogle.f_InterStart.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using Local = C_Enums.Local;

public class C_ScenesInit : MonoBehaviour {
    public AdPosition me_layOut;

	// Use this for initialization
	void Start () 
    {
        RateUs.Instance.Init(Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian ? Local.RUS : Local.ENG);
        RateUs.Instance.ShowRateWhithDelay();

        GoogleAnalytics.Instance.LogScreen("game");

        ManagerGoogle.Instance.ShowSmallBanner();
        ManagerGoogle.Instance.RepositionBanner(me_layOut);
        C_StartGoogle.f_InterStart();
        
    }

    public void f_SetPos(AdPosition meLayoutType)
    {
        ManagerGoogle.Instance.RepositionBanner(me_layOut);
    }
}
