/*
 * On scene start, shows or hides the shared small banner by the flag.
 */
using UnityEngine;

public class ShowBanner : MonoBehaviour {

	public bool show;

	// Use this for initialization
	void Start () {
		if(show) {
			ManagerGoogle.Instance.ShowSmallBanner();
		} else {
			ManagerGoogle.Instance.HideSmallBanner();
		}
	}
}
