/*
 * Handles the main menu. The static zvuk flag is the sound setting that the game scenes read.
 * Start and the two volume methods play or stop the music and swap which of two sound icons shows.
 * The other methods load game scenes, open the store page, start a purchase, show a rating prompt
 * or quit.
 */
using UnityEngine;
using System.Collections.Generic;

public class C_ControlMenu : MonoBehaviour {

	public AudioSource sound;

	public static bool zvuk = true;

	public GameObject audio1;

	public static bool rate;

	public GameObject purchase_btn;

	public List<GameObject> ml_OnOffSound = new List<GameObject>();

	void Start () 
	{
		ManagerGoogle.Instance.purchase_btn = purchase_btn;
		if (zvuk == true) 
		{
			sound.Play();
			// Index 1 shows when sound is on and index 0 when it is off, so the list needs at
			// least two entries.
			ml_OnOffSound[1].SetActive(true);
			ml_OnOffSound[0].SetActive(false);
		} else {
			ml_OnOffSound[1].SetActive(false);
			ml_OnOffSound[0].SetActive(true);
		}
		GoogleAnalytics.Instance.LogScreen("Hippo3v1");
	}

	public void f_Diver()
	{
		Application.LoadLevel ("diver");
	}

	public void f_Eggs()
	{
		Application.LoadLevel ("ce");
	}

	public void f_CHiken()
	{
		Application.LoadLevel ("c");
	}

	public void f_VolOn()
	{
		zvuk = true;
		sound.Play();
		ml_OnOffSound[1].SetActive(true);
		ml_OnOffSound[0].SetActive(false);
	}
	
	public void f_VolOff()
	{
		zvuk = false;
		sound.Stop();
		ml_OnOffSound[1].SetActive(false);
		ml_OnOffSound[0].SetActive(true);
	}

	public void f_Star()
	{
		RateUs.Instance.ShowRate(true);
	}

	public void f_Web()
	{
		Application.OpenURL ("market://search?q=pub:Example+Studio");
	}

	public void f_Ads()
	{
		BillingManager.Instance.Purchase("admob");
	}

	public void f_Back()
	{
		print ("EXIT");
		Application.Quit();
	}
}
