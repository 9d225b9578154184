/*
 * Handles trigger contacts with "tent" or "player" colliders. Each contact resets the shared sound
 * and busy flags in C_GameController and clears the diver animator. While lives remain, it spends
 * one of three lives shown by the perl1 to perl3 renderers and sets the static dead flag that
 * C_GameController.Update consumes. The third hit also slides the menu to the origin through
 * f_Exit, which first copies the score text. f_Exit toggles, so a second call slides the menu back
 * to its saved position and reactivates objects tagged "player".
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class C_TouchController : MonoBehaviour {
	public GameObject perl1, perl2, perl3;
	/// <summary>
	/// Hits taken, from 0 to 3. Each branch requires the previous count, so lives are spent in the
	/// order perl1, perl2, perl3.
	/// </summary>
	int count_crash=0;
	public static bool dead=false;
	public float smoothing_menu;
	public bool touch;
	C_GameController cg;
	GameObject txt;
	public Transform menu;
	bool menu_active;
	Vector3 v1;
	public GameObject top, bottom;
	public static bool exit;
	public Animator anim;
	public GameObject blick;
	public GameObject finger_boat;
	Vector3 v=new Vector3();
	public List<AudioClip> ml_Audio = new List<AudioClip> ();
	AudioSource audio;
	// Use this for initialization
	void Start () {
		audio = GetComponent<AudioSource> ();
		touch=false;
		cg=new C_GameController();
		v1=menu.transform.position;
		top=GameObject.FindGameObjectWithTag("top");
		bottom=GameObject.FindGameObjectWithTag("bottom");
	}

	void OnTriggerEnter(Collider other){
		if((other.CompareTag("tent")||other.CompareTag("player"))){
			C_GameController.s1=false;
			C_GameController.s2=false;
			C_GameController.s3=false;
			blick.gameObject.SetActive (true);
			finger_boat.SetActive(false);
			if(C_ControlMenu.zvuk) audio.PlayOneShot (ml_Audio [0]);
			anim.GetComponent<Animator>().SetBool ("walks", false);
			anim.GetComponent<Animator>().SetBool ("back", false);
			anim.GetComponent<Animator>().SetBool ("rises", false);
			anim.GetComponent<Animator>().SetBool ("drops", false);
			anim.GetComponent<Animator>().SetBool ("take", false);
			anim.GetComponent<Animator>().SetBool ("stand", false);
			anim.GetComponent<Animator>().SetBool ("rises1", false);

		// Once count_crash reaches 3, no branch matches, so later hits reset flags but no longer
		// set dead.
		if (perl1.GetComponent<Renderer> ().enabled&&count_crash==0) {
							count_crash++;
							perl1.GetComponent<Renderer> ().enabled = false;
							print ("CollENTER1");
							SetdDead (true);
							exit = false;
						} else {
							if (perl2.GetComponent<Renderer> ().enabled&&count_crash==1) {
									print ("CollENTER2");
									perl2.GetComponent<Renderer> ().enabled = false;
									count_crash++;
									SetdDead (true);
							} else
					if (perl3.GetComponent<Renderer> ().enabled&&count_crash==2) {
						print ("CollENTER3");
						if(C_ControlMenu.zvuk) audio.PlayOneShot (ml_Audio [1]);
						perl3.GetComponent<Renderer> ().enabled = false;
						count_crash++;
						SetdDead (true);
						f_Exit ();
					}
						}
	
		}
		// These busy flags are cleared on every trigger contact, whatever its tag.
		C_GameController.busy_r=false;
		C_GameController.busy_l=false;
	}
	public static bool GetDead(){
		return dead;
	}

	public static void SetdDead(bool t){
		dead = t;
	}

	/// <summary>
	/// For "score1" it copies the text of the "score" TextMesh; other tags get cg.Score zero-padded
	/// to three digits.
	/// </summary>
	void f_Score(string tag){
		txt=GameObject.FindWithTag(tag);
		string s=cg.Score.ToString();
		if(tag=="score1")txt.GetComponent<TextMesh>().text =GameObject.FindWithTag("score").GetComponent<TextMesh>().text;
		else
		if(s.Length<2) txt.GetComponent<TextMesh>().text ="00"+cg.Score.ToString();
		else if(s.Length==2) txt.GetComponent<TextMesh>().text ="0"+cg.Score.ToString();
		else txt.GetComponent<TextMesh>().text =cg.Score.ToString();
	}
	public IEnumerator f_Exit_Cor() {
		f_Score("score1");
			// Steps toward the origin each frame until within 0.05 units.
			while (Vector3.Distance(menu.transform.position,new Vector3(0,0,0))> 0.05f) {
				menu.transform.position = Vector3.MoveTowards (menu.transform.position, new Vector3(0,0,0), smoothing_menu* Time.deltaTime);
				yield return null;                    
			}
	}
	public IEnumerator f_Enter_Cor() {
		while (Vector3.Distance (menu.transform.position, v1) > 0.05f) {
			menu.transform.position = Vector3.MoveTowards (menu.transform.position,v1, smoothing_menu* Time.deltaTime);
				yield return null;                    
			}
		// Resources.FindObjectsOfTypeAll also returns inactive objects, so deactivated "player"
		// objects are found and reactivated.
		GameObject[] pList =(GameObject[]) Resources.FindObjectsOfTypeAll(typeof(GameObject));
		int pLen = pList.Length;
		for(int i=0; i<pLen; i++)
		{
			GameObject pOb = pList[i];
			if(pOb.tag=="player"){
				pOb.gameObject.SetActive(true);
			}
		}
	}
	public void f_Exit() {
		GameObject player=GameObject.FindGameObjectWithTag("player");
		if(!menu_active){
			StartCoroutine(f_Exit_Cor());
			menu_active=true;
			// Disabling the top and bottom colliders stops clicks there from starting a dive while
			// the menu is shown.
			top.GetComponent<Collider2D>().enabled=false;
			bottom.GetComponent<Collider2D>().enabled =false;
		}
		else{
			StartCoroutine(f_Enter_Cor());
			menu_active=false;
		}
	}
}
