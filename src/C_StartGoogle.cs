using UnityEngine;

public class C_StartGoogle : MonoBehaviour {

	/// <summary>
	/// Shows an interstitial through the ad manager.
	/// </summary>
	public static void f_InterStart()
	{
		ManagerGoogle.Instance.ShowInterstitial();
	}
}
