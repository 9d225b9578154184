/*
 * Tracks broken eggs against three lives. Each egg entering this trigger plays a sound if enabled,
 * returns to its start position and shows the splat sprite. The first free slot among three
 * broken-icon renderers is then enabled and its whole-egg icon hidden. Filling the third slot
 * calls f_Exit. That hides chickens, eggs and the player, sets the static lose flag and slides the
 * menu to the origin; a second call slides it back to the position saved in Start and reactivates
 * those objects.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class C_DestrEgg : MonoBehaviour {

	private GameObject txt;
	public GameObject dest_egg;
	public GameObject score_egg1;
	public GameObject score_egg2;
	public GameObject score_egg3;

	public GameObject score_egg_dest1;
	public GameObject score_egg_dest2;
	public GameObject score_egg_dest3;

	private int count_egg_crash;
	public static bool lose = false;
	public AudioClip sound;
	public float smoothing_menu;
	public Transform menu;
	private bool menu_active;
	private Vector3 v;

	public int Max_Score = 999;
	private C_GameControler obj = new C_GameControler ();
	private C_Col c = new C_Col();
	void Start () 
	{
		// All broken icons start hidden, so an enabled one later marks a lost life.
		dest_egg.GetComponent<Renderer>().enabled = false;
		score_egg_dest1.GetComponent<Renderer>().enabled = false;
		score_egg_dest2.GetComponent<Renderer>().enabled = false;
		score_egg_dest3.GetComponent<Renderer>().enabled = false;
		v = menu.transform.position;
	}			

	void Update () {

	}
	
	void OnTriggerEnter(Collider other) 
	{
		if (C_ControlMenu.zvuk) {
			AudioSource.PlayClipAtPoint(sound, Camera.main.transform.position);
		}
		if (other.CompareTag("egg")) 
		{
			other.GetComponent<Eggs>().f_SetStartPos();
			print ("EGG CRUSH!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!"); 
			dest_egg.GetComponent<Renderer>().enabled = true;

			// Slots fill in order 1, 2, 3. A fourth egg finds all three enabled and is only reset.
			if(score_egg_dest1.GetComponent<Renderer>().enabled == false)
			{
				count_egg_crash ++;
				score_egg_dest1.GetComponent<Renderer>().enabled = true;
				score_egg1.GetComponent<Renderer>().enabled = false;
				other.gameObject.GetComponent<Eggs>().ma_Animator.SetBool("egg1", false);
				other.gameObject.GetComponent<Eggs>().ma_Animator.SetBool("egg2", false);
				other.gameObject.GetComponent<Eggs>().ma_Animator.SetBool("egg3", false);
				other.gameObject.GetComponent<Eggs>().ma_Animator.SetBool("egg4", false);
			}
			else if(score_egg_dest2.GetComponent<Renderer>().enabled == false)
			{
				count_egg_crash ++;
				score_egg_dest2.GetComponent<Renderer>().enabled = true;
				score_egg2.GetComponent<Renderer>().enabled = false;
				other.gameObject.GetComponent<Eggs>().ma_Animator.SetBool("egg1", false);
				other.gameObject.GetComponent<Eggs>().ma_Animator.SetBool("egg2", false);
				other.gameObject.GetComponent<Eggs>().ma_Animator.SetBool("egg3", false);
				other.gameObject.GetComponent<Eggs>().ma_Animator.SetBool("egg4", false);
			}
			else if (score_egg_dest3.GetComponent<Renderer>().enabled == false)
			{
				count_egg_crash ++;
				score_egg_dest3.GetComponent<Renderer>().enabled = true;
				score_egg3.GetComponent<Renderer>().enabled = false;
				other.gameObject.GetComponent<Eggs>().ma_Animator.SetBool("egg1", false);
				other.gameObject.GetComponent<Eggs>().ma_Animator.SetBool("egg2", false);
				other.gameObject.GetComponent<Eggs>().ma_Animator.SetBool("egg3", false);
				other.gameObject.GetComponent<Eggs>().ma_Animator.SetBool("egg4", false);
				// Losing the third life opens the lose menu. count_egg_crash stands at 3 by then.
				f_Exit();
			}
		}
	}			
			
	/// <summary>
	/// Only "score1" is passed here, which copies the "score" text behind a "Score: " prefix. Any
	/// other tag would pad c.Score to three digits.
	/// </summary>
	void f_Score(string tag)
	{
		txt = GameObject.FindWithTag(tag);
		string str1 = c.Score.ToString ();
		
		if (tag == "score1") {
			txt.GetComponent<TextMesh>().text = "Score: " + GameObject.FindWithTag ("score").GetComponent<TextMesh>().text;
		} else if (str1.Length < 2) {
			txt.GetComponent<TextMesh>().text = "00" + c.Score.ToString ();
		} else if (str1.Length == 2) {
			txt.GetComponent<TextMesh>().text = "0" + c.Score.ToString ();
		} else {
			txt.GetComponent<TextMesh>().text = c.Score.ToString ();
		}
	}
	public IEnumerator f_Exit_Cor()
	{
		f_Score ("score1");
		while (Vector3.Distance(menu.transform.position,new Vector3(0,0,0)) > 0.05f )
		{
			menu.transform.position = Vector3.MoveTowards(menu.transform.position,new Vector3(0,0,0), smoothing_menu * Time.deltaTime);
			
			yield return null;
		}
	}	
	public IEnumerator f_Enter_Cor()
	{
		while (Vector3.Distance(menu.transform.position, v) > 0.05f )
		{
			menu.transform.position = Vector3.MoveTowards(menu.transform.position,v , smoothing_menu * Time.deltaTime);
			
			yield return null;
		}
		// FindObjectsOfTypeAll also returns inactive objects, which the tag lookups in f_Exit
		// cannot find.
		GameObject[] pList = Resources.FindObjectsOfTypeAll(typeof(GameObject)) as GameObject[];
		int pLen = pList.Length;
		for (int n = 0; n < pLen; n++)
		{ 
			GameObject pOb = pList[n];
			if (pOb.tag == "chicken" || pOb.tag == "Player" || pOb.tag == "egg") 
			{
				pOb.gameObject.SetActive(true);
			}
		}
	}

	/// <summary>
	/// The lookups run before the branch, so they only see active objects. An active Player-tagged
	/// object is needed for the first call.
	/// </summary>
	public void f_Exit()
	{
		GameObject[] e = GameObject.FindGameObjectsWithTag("chicken");
		GameObject[] e1 = GameObject.FindGameObjectsWithTag("egg");
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		if (!menu_active) {
			for (int j = 0; j < e.Length; j++) {
				e [j].gameObject.SetActive (false);
			}
			for (int k = 0; k < e1.Length; k++) {
				e1 [k].gameObject.SetActive (false);
			}
			player.gameObject.SetActive (false);
			StartCoroutine (f_Exit_Cor ());
			menu_active = true;
			// lose is static and set only here. The second call leaves it true.
			lose = true;
		} else {
			StartCoroutine (f_Enter_Cor ());
			menu_active = false;
		}
	}
}
