/*
 * Each frame reads the pointer, raycasts at its world point, and acts on the hit collider's tag:
 * loading scene index 2, showing the rate prompt, opening store pages, or toggling the music and
 * its two icons. Escape quits. Start logs a screen view and initialises the rate prompt by system
 * language.
 */
using System.Collections.Generic;
using UnityEngine;

using DordeTia;

public class Game : MonoBehaviour {

	public AudioSource sound;
	public List<GameObject> ml_OnOffSound = new List<GameObject>();


	// Use this for initialization
	void Start () {
		GoogleAnalytics.Instance.LogScreen("Hippo3v1");
		
		// Every system language other than Russian falls back to English.
		CK_RateUs.Instance.Init((Application.systemLanguage == SystemLanguage.Russian) ? CK_Enums.Local.RUS : CK_Enums.Local.ENG);
	}
	
	// Update is called once per frame
	void Update () {
		f_ButtonController();
		exit();
	}

	void exit() {
		if(Input.GetKey(KeyCode.Escape)) { Application.Quit(); }
	}
	
	void f_ButtonController() {
		if (Input.GetMouseButtonDown(0)){ 
			// A zero-direction 2D raycast only hits colliders that overlap the point itself.
			Vector2 touchPos = new Vector2(Camera.main.ScreenToWorldPoint(Input.mousePosition).x, Camera.main.ScreenToWorldPoint(Input.mousePosition).y);
			RaycastHit2D hit = Physics2D.Raycast(touchPos, Vector2.zero);
				
			if (hit.collider != null){
				if(hit.collider.CompareTag("play")) {
					C_StartGoogle.f_InterStart();
					Application.LoadLevel(2);
				}		
				if(hit.collider.CompareTag("exit")) {
					CK_RateUs.Instance.f_ShowAtempt();
				}	
				if(hit.collider.CompareTag("star")) {
					CK_RateUs.f_IsRate();
					Application.OpenURL("market://details?id=com.valreto.JalnonixGames");
				}
				if(hit.collider.CompareTag("web")) {
					Application.OpenURL("market://search?q=pub:Sample+Studio");
				}	
			}	
		}


		// The volume toggles react on release, while the other buttons react on press.
		if (Input.GetMouseButtonUp(0)){ 
			Vector2 touchPos = new Vector2(Camera.main.ScreenToWorldPoint(Input.mousePosition).x, Camera.main.ScreenToWorldPoint(Input.mousePosition).y);
			RaycastHit2D hit = Physics2D.Raycast(touchPos, Vector2.zero);
				
			if (hit.collider != null){
				if(hit.collider.CompareTag("vol0")) {
					sound.Stop();
					// Muting hides icon 0 and shows icon 1; unmuting does the reverse, so the list
					// needs at least two entries.
					ml_OnOffSound[1].SetActive(true);
					ml_OnOffSound[0].SetActive(false);
					// The icon being hidden gets its scale reset to 150 by 150.
					ml_OnOffSound[0].transform.localScale = new Vector3(150, 150, 1);	
				}	
				if(hit.collider.CompareTag("vol1")) {
					sound.Play();
					ml_OnOffSound[1].SetActive(false);
					ml_OnOffSound[0].SetActive(true);
					ml_OnOffSound[1].transform.localScale = new Vector3(150, 150, 1);	
				}	
			}	
		}
	}
	
	public void f_Rate() {
		CK_RateUs.f_IsRate();
		Application.OpenURL("market://details?id=com.valreto.JalnonixGames");
	}
	public void f_Pro() {
	}
	public void f_Site() {		
		Application.OpenURL("market://search?q=pub:Sample+Studio");
	}
	
	public void startGame() {
		Application.LoadLevel("ce");
	}
	public void startGame2() {
		Application.LoadLevel("c");
	}
}
