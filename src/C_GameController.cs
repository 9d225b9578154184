/*
 * Runs the diving round. After a tutorial that ends once tutor_time seconds pass or on the first
 * click, each frame reads clicks on tagged 2D colliders. It moves the player between the boat
 * start position, mv_FirstPointDno on the bottom and the waypoints in ml_StepsToPerl, using
 * Vector3.MoveTowards. A move advances one step per frame, so each move method sets click, and
 * f_Key_Control then repeats it with the stored col tag until the target is within delta.
 * Returning to the start with the pearl adds a point. The static flags are shared with
 * C_TouchController, which sets dead to trigger the throw-off jump.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

public class C_GameController : MonoBehaviour {
	public Transform player;
	public Transform player1;
	public float smoothing_menu;
	public bool drive;
	public bool check_perl;
	public bool up;
	public bool down;
	public bool left;
	public bool right;
	public bool move;
	public bool rotate;

	Camera cam = new Camera ();
	Vector3 v = new Vector3 ();
	public bool click;
	public int count;
	public int check_count;
	public GameObject open, close, pearl, helmet, bubble;
	public int Score;
	public int Max_Score = 999;
	GameObject txt;
	public string col;
	private Ray ray;
	/// <summary>
	/// Set while a left step is running; it blocks right moves and stops a fresh press from
	/// replacing col and x.
	/// </summary>
	public static bool busy_l;
	/// <summary>
	/// Arrival tolerance in world units for every MoveTowards target.
	/// </summary>
	float delta = 0.05f;
	public AudioSource main;
	/// <summary>
	/// One-shot sound guards so a clip plays once per move rather than every frame: s1 for descent,
	/// s2 for ascent, s3 for sideways steps.
	/// </summary>
	public static bool s1 = false;
	public static bool s2 = false;
	public static bool s3 = false;
	bool tutor_end=false;
	public GameObject Tutor;
	public GameObject blick;
	public GameObject finger_boat;
	public GameObject rakushki;
	/// <summary>
	/// Indexes 0 to 7 are played, so the list needs at least eight clips.
	/// </summary>
	public List<AudioClip> ml_Audio = new List<AudioClip> ();
	/// <summary>
	/// Indexed by count from 0 to 3, so it needs at least four points.
	/// </summary>
	public List<Vector3> ml_StepsToPerl = new List<Vector3> ();
	public Vector3 mv_FirstPointDno;
	private Vector3 mv_StartPos;
	public Vector3 mv_RightScale;
	public Vector3 mv_LeftScale;
	public float mv_LastPos;
	public bool mv_napravlenie = true;
	public bool mv_havePerl;
	C_TouchController c_touch=new C_TouchController();

	private RaycastHit2D hit;
	public float x;

	public Animator ma_Anim_Player; 
	public Animator ma_Anim_Buuble; 
	public List<GameObject> ml_Anim_Oct=new List<GameObject>();

	public static bool busy_r=false;

	public float tutor_time=5f;
	public GameObject audio1;
	public bool enab=true;
	public bool flag_minus=true;
	/// <summary>
	/// Set only by a left step at count 0 toward mv_FirstPointDno, so a click on "top" raises the
	/// diver only after walking back to the bottom point; descent, right steps and arrival at the
	/// boat clear it.
	/// </summary>
	bool up_access=false;


	// Use this for initialization
	void Start () {
		// Static fields keep their values across scene loads, and "repeat" reloads this scene, so
		// they are reset here.
		busy_r = false;
		busy_l = false;
		s1 = false;
		s2 = false;
		s3 = false;
		if (!C_ControlMenu.zvuk) {
			audio1.SetActive (false);
		} else {
			audio1.SetActive (true);
		}

		GoogleAnalytics.Instance.LogScreen ("Hippo3v1_Game");

		open = GameObject.FindGameObjectWithTag ("open");
		bubble = GameObject.FindGameObjectWithTag ("bubble");
		close = GameObject.FindGameObjectWithTag ("close");
		pearl = GameObject.FindGameObjectWithTag ("pearl");
		helmet = GameObject.FindGameObjectWithTag ("helmet");
		// The pearl stays unclickable until the player reaches the last waypoint in f_Go_Right.
		pearl.GetComponent<Collider2D> ().enabled = false;

		x = player.position.x;
		print (x);

		ray = Camera.main.ScreenPointToRay(Input.mousePosition);

		player1 = player;
		// Ascents and f_JumpEnd both return the player to this captured boat position.
		mv_StartPos = player.transform.position;
		StartCoroutine("f_Tutorial");
	}

	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape))
		{
		    Application.LoadLevel("selection of games");
		}

		print (tutor_end);

		// A click during the tutorial does the same work as the end of f_Tutorial and stops it.
		// Because of the else branch, that click does not also start a move.
		if (!tutor_end && Input.GetMouseButtonDown(0)) {
			foreach (GameObject h in ml_Anim_Oct)
				h.GetComponent<Animator> ().enabled = true;
			tutor_end = true;
			Tutor.SetActive (false);
			for (int f = 0; f < rakushki.transform.GetChildCount (); f++)
				rakushki.transform.GetChild (f).GetComponent<SpriteRenderer> ().sortingOrder = -15;
			StopCoroutine ("f_Tutorial");
		} else {
			if (tutor_end) {
				if(!C_TouchController.exit) {
					// The bubble animation runs only while the player is below y = 1.
					if(player.transform.position.y<1f){
						ma_Anim_Buuble.SetBool("bubble",true);
					}
					else{
						ma_Anim_Buuble.SetBool("bubble",false);
					}
				// A tentacle hit sets dead; it is consumed once here and the diver is thrown off
				// with a jump that resets the round in f_JumpEnd.
				if (C_TouchController.dead) {
					ma_Anim_Buuble.SetBool("bubble",false);
						C_TouchController.dead = false;
						click = false;
						f_Jump();
						player.localScale=mv_RightScale;
					}
				// The dead check runs first, so a jump starts before this frame's input is
				// handled.
				f_Key_Control();
				}
				f_menu_Key_Control ();
			}
		}
	}

	IEnumerator f_Tutorial(){
		foreach (GameObject h in ml_Anim_Oct)
			h.GetComponent<Animator> ().enabled = false;
		Tutor.SetActive (true);
		yield return new WaitForSeconds (tutor_time);
		Tutor.SetActive (false);
		for (int f = 0; f < rakushki.transform.GetChildCount (); f++)
			rakushki.transform.GetChild (f).GetComponent<SpriteRenderer> ().sortingOrder = -15;
		tutor_end = true;
		foreach (GameObject h in ml_Anim_Oct)
			h.GetComponent<Animator> ().enabled = true;
	}
	
	void f_Key_Control(){

		// Runs on a new press or while click is set by a move in progress. The second case lets a
		// move continue with the stored col and x without new input.
		if (Input.GetMouseButtonDown (0) || click) {
			// A zero-direction ray tests the point under the cursor. If nothing is there, the
			// method returns, and even a continuing move pauses that frame.
			hit = Physics2D.Raycast (Camera.main.ScreenToWorldPoint (Input.mousePosition), Vector2.zero);
			if (hit.collider == null)
				return;

			if (Input.GetMouseButtonDown (0) && !busy_r && !busy_l) {
				col=hit.collider.gameObject.tag;
				x = player.position.x;
			}

			// Reaches f_Go_Up only when drive is false and up_access is set, which happens after
			// walking back to mv_FirstPointDno with the pearl.
			if (col == "top" && !drive) {if(up_access)
					f_Go_Up ();
			} else if (col == "bottom" && !drive) {  
				print("azaza");
				helmet.GetComponent<Renderer>().enabled=true;
				player.localScale=mv_RightScale;
				f_Go_Down ();
			} else if (drive) {
				// On a continuing move the ray from the original press is kept, so the direction
				// does not flip mid-step.
				if (!click)
					ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				// Cleared here; the move methods set it again if their target is not yet reached.
				click = false;
				if (col != "pearl" && !click) {
					// Direction comes from the press compared with the player x stored at press
					// time. For example, with x = 2, a press at 4 walks right and a press at 0
					// walks left.
					if (x <= ray.origin.x && !busy_l) {
							mv_napravlenie=true;
					if(mv_napravlenie) player.localScale=mv_RightScale; else player.localScale=mv_LeftScale;
							f_Go_Right ();
						}
					if (x >= ray.origin.x && !busy_r) {
						mv_napravlenie=false;
						if(mv_napravlenie) player.localScale=mv_RightScale; else player.localScale=mv_LeftScale;
							f_Go_Left ();
						} 
				}
				// The pearl collider is enabled only at ml_StepsToPerl[3], so this follows
				// reaching it. check_perl marks the point for scoring, and mv_havePerl switches
				// the walking animations to the carry pose.
				if (col == "pearl") {
					if(Score<6) finger_boat.SetActive(true);
					blick.gameObject.SetActive(false);
					if(C_ControlMenu.zvuk) GetComponent<AudioSource>().PlayOneShot(ml_Audio[4]);
					ma_Anim_Player.SetBool("back",true);
					ma_Anim_Player.SetBool("stand",true);
					player.localScale=mv_LeftScale;
					pearl.GetComponent<Collider2D> ().enabled = false;
					pearl.gameObject.GetComponent<Renderer>().enabled=false;
					check_perl=true;
					mv_havePerl=true;
				}
			}
		}
	}

	/// <summary>
	/// Moves one frame step toward mv_FirstPointDno, for example smoothing_menu 5 at 0.02 s gives
	/// 0.1 units. click keeps f_Key_Control calling this until arrival.
	/// </summary>
	public void f_Go_Down(){
		if (!s1 && C_ControlMenu.zvuk) {
			s1 = true;
			GetComponent<AudioSource>().PlayOneShot(ml_Audio[6]);
		}
		click = true;
		ma_Anim_Player.SetBool("drops",true);
		player.transform.position = Vector3.MoveTowards (player.position, mv_FirstPointDno, smoothing_menu * Time.deltaTime);
		if (Vector3.Distance (player.transform.position, mv_FirstPointDno) < delta) {
			drive = true;
			ma_Anim_Player.SetBool("drops",false);
			click = false;
			s1 = false;
			up_access=false;
		}
	}

	/// <summary>
	/// Same per-frame pattern toward mv_StartPos. Arrival clears the animator flags, hides the
	/// helmet and scores a carried pearl.
	/// </summary>
	public void f_Go_Up(){
		click = true;
		if (!s2 && C_ControlMenu.zvuk) {
			s2 = true;
			GetComponent<AudioSource>().PlayOneShot(ml_Audio[6]);
		}
		if(mv_havePerl){
			ma_Anim_Player.SetBool("rises1",true);
			mv_havePerl=false;
		}
		else  ma_Anim_Player.SetBool("drops",true);
		player.transform.position = Vector3.MoveTowards (player.position, mv_StartPos, smoothing_menu * Time.deltaTime);
		if (Vector3.Distance (player.transform.position, mv_StartPos) < delta) {
			up_access=false;
			player.localScale=mv_RightScale;
			helmet.GetComponent<Renderer>().enabled=false;
			drive = false;
			ma_Anim_Player.SetBool("back",false);
			ma_Anim_Player.SetBool("stand",false);
			ma_Anim_Player.SetBool("rises",false);
			ma_Anim_Player.SetBool("rises1",false);
			ma_Anim_Player.SetBool("drops",false);


			// A point is added only when the pearl was picked and no hit is pending, and Score
			// stops at Max_Score.
			if (!C_TouchController.dead && check_perl) {
				txt=GameObject.FindWithTag("score");
				if (Score < Max_Score) {
					Score++;
					finger_boat.SetActive(false);
					blick.gameObject.SetActive(true);
					if(C_ControlMenu.zvuk) GetComponent<AudioSource>().PlayOneShot(ml_Audio[7]);
					string s=Score.ToString();
					// Zero-pads to three digits, so 7 becomes "007", 42 becomes "042" and 123
					// stays "123".
					if(s.Length<2) txt.GetComponent<TextMesh>().text ="00"+Score.ToString();
					else if(s.Length==2) txt.GetComponent<TextMesh>().text ="0"+Score.ToString();
					else txt.GetComponent<TextMesh>().text =Score.ToString();
				}
				check_perl = false;
			}
			// count returns to 0 so the next dive starts from the first waypoint.
			count = 0;		
			click = false;
			C_TouchController.dead = false;
			pearl.gameObject.GetComponent<Renderer>().enabled=true;
			flag_minus = true;
			s2 = false;
		}
		
	}

	/// <summary>
	/// Called from Update once dead is consumed; the hop is a DOTween tween, so it runs apart from
	/// the per-frame MoveTowards calls.
	/// </summary>
	private void f_Jump(){
		ma_Anim_Buuble.SetBool("bubble",false);
		// Jumps 3 units right and down to y = -7 with height 1.2 in one hop over 0.8 s, then
		// f_JumpEnd puts the diver back at the boat.
		player.transform.DOJump (new Vector3 (player.transform.position.x + 3, -7, 0), 1.2f, 1, 0.8f).OnComplete(f_JumpEnd);}
	
	/// <summary>
	/// Restores the start-of-round state: flags cleared, count 0, pearl visible but not clickable,
	/// player snapped to mv_StartPos. Score is kept, but a carried pearl is lost because check_perl
	/// is cleared.
	/// </summary>
	private void f_JumpEnd(){
		mv_havePerl = false;
		busy_l = false;
		busy_r = false;
		drive = false;
		up_access=false;
		// Emptying col stops a leftover click from resuming the previous move target.
		col = string.Empty;
		ma_Anim_Player.SetBool ("back", false);
		ma_Anim_Player.SetBool("stand",false);
		ma_Anim_Player.SetBool("rises",false);
		ma_Anim_Player.SetBool("rises1",false);
		ma_Anim_Player.SetBool("drops",false);
		ma_Anim_Player.SetBool("walks",false);
		count = 0;		
		click = false;
		C_TouchController.dead = false;
		pearl.gameObject.GetComponent<Renderer>().enabled=true;
		pearl.GetComponent<Collider2D> ().enabled = false;
		flag_minus = true;
		s2 = false;
		helmet.GetComponent<Renderer>().enabled=false;
		enab = true;
		check_perl = false;
		player.transform.position = mv_StartPos;
		ma_Anim_Buuble.SetBool("bubble",true);
	}

	/// <summary>
	/// count indexes the waypoint reached. Case n walks to ml_StepsToPerl[n] and increments count
	/// on arrival, and the sound clip index equals count. Case 3 leaves count at 3 and instead
	/// makes the pearl clickable.
	/// </summary>
	public void f_Go_Right(){
		
		switch (count) {
		case 0:
			up_access=false;
			if(!s3 && C_ControlMenu.zvuk) { s3=true; GetComponent<AudioSource>().PlayOneShot(ml_Audio[0]);}
			up_access=false;
			// Held for the whole step so a new press cannot change col or x and left moves stay
			// blocked.
			busy_r=true;
			click=true;
			drive=true;
			ma_Anim_Player.SetBool("rises1",false);
			ma_Anim_Player.SetBool("rises",false);
			ma_Anim_Player.SetBool("stand",false);
			if(!mv_havePerl) ma_Anim_Player.SetBool("walks",true);else ma_Anim_Player.SetBool("back",true);

			player.transform.position = Vector3.MoveTowards (player.position, ml_StepsToPerl [0], smoothing_menu * Time.deltaTime);
			if (Vector3.Distance (player.transform.position, ml_StepsToPerl [0]) < delta) {
				s3=false;
				ma_Anim_Player.SetBool("walks",false);
				ma_Anim_Player.SetBool("stand",true);
				count++;
				click=false;
				busy_r=false;
				print (count);
			}
			break;
		case 1:
			if(!s3 && C_ControlMenu.zvuk) { s3=true; GetComponent<AudioSource>().PlayOneShot(ml_Audio[1]);}
			busy_r=true;
			click=true;
						ma_Anim_Player.SetBool("stand",false);
			ma_Anim_Player.SetBool("walks",true);
			player.transform.position = Vector3.MoveTowards (player.position, ml_StepsToPerl [1], smoothing_menu * Time.deltaTime);
			if (Vector3.Distance (player.transform.position, ml_StepsToPerl [1]) < delta) {
				s3=false;
				count++;
				ma_Anim_Player.SetBool("walks",false);
				ma_Anim_Player.SetBool("stand",true);
				click=false;
				busy_r=false;
				print (count);
			}
			break;
		case 2:
			if(!s3 && C_ControlMenu.zvuk) { s3=true; GetComponent<AudioSource>().PlayOneShot(ml_Audio[2]);}	
			busy_r=true;
			click=true;
						ma_Anim_Player.SetBool("stand",false);
			ma_Anim_Player.SetBool("walks",true);
			player.transform.position = Vector3.MoveTowards (player.position, ml_StepsToPerl [2], smoothing_menu * Time.deltaTime);
			if (Vector3.Distance (player.transform.position, ml_StepsToPerl [2]) < delta) {
				s3=false;
				count++;
				ma_Anim_Player.SetBool("walks",false);
				ma_Anim_Player.SetBool("stand",true);
				click=false;
				busy_r=false;
				print (count);
			}
			break;
		case 3:
			if(!s3 && C_ControlMenu.zvuk) { s3=true; GetComponent<AudioSource>().PlayOneShot(ml_Audio[3]);}	
			busy_r=true;
			click=true;
						ma_Anim_Player.SetBool("stand",false);
			ma_Anim_Player.SetBool("walks",true);
			player.transform.position = Vector3.MoveTowards (player.position, ml_StepsToPerl [3], smoothing_menu * Time.deltaTime);
			if (Vector3.Distance (player.transform.position, ml_StepsToPerl [3]) < delta) {
				s3=false;
				// At the last waypoint the pearl becomes clickable.
				pearl.GetComponent<Collider2D> ().enabled = true;
				ma_Anim_Player.SetBool("take",false);
				ma_Anim_Player.SetBool("walks",false);
				ma_Anim_Player.SetBool("stand",true);
				click=false;
				print (count);
				busy_r=false;
			}
			break;
		}
	}

	/// <summary>
	/// Mirrors f_Go_Right. Case n walks back to ml_StepsToPerl[n-1] and decrements count. Case 0
	/// returns to mv_FirstPointDno without changing count and sets up_access.
	/// </summary>
	public void f_Go_Left(){
		switch (count) {
		case 0:
			up_access=true;
			if(!s3 && C_ControlMenu.zvuk) { s3=true; GetComponent<AudioSource>().PlayOneShot(ml_Audio[0]);}
			busy_l=true;
			click=true;
			if(!mv_havePerl) ma_Anim_Player.SetBool("walks",true);else {ma_Anim_Player.SetBool("stand",false);ma_Anim_Player.SetBool("back",true);}
			player.transform.position = Vector3.MoveTowards (player.position, mv_FirstPointDno, smoothing_menu * Time.deltaTime);                
			if (Vector3.Distance (player.transform.position, mv_FirstPointDno) < delta) {
				s3=false;
				if(!check_perl) ma_Anim_Player.SetBool("walks",false);else{
							ma_Anim_Player.SetBool("walks",false);
						ma_Anim_Player.SetBool("stand",true);
						ma_Anim_Player.SetBool("rises",true);
						ma_Anim_Player.SetBool("rises1",true);
				}
				click=false;
				print(count);
				busy_l=false;	
				// When carrying the pearl, drive is cleared at the bottom point so the next "top"
				// click reaches f_Go_Up instead of the sideways branch.
				if(mv_havePerl)drive=false;
			}
			break;
		case 1:
			if(!s3 && C_ControlMenu.zvuk) { s3=true; GetComponent<AudioSource>().PlayOneShot(ml_Audio[1]);}	
			click=true;
			busy_l=true;
			if(!mv_havePerl) ma_Anim_Player.SetBool("walks",true);else {ma_Anim_Player.SetBool("stand",false);ma_Anim_Player.SetBool("back",true);}
			player.transform.position = Vector3.MoveTowards (player.position, ml_StepsToPerl[0], smoothing_menu * Time.deltaTime);   
			if (Vector3.Distance (player.transform.position, ml_StepsToPerl[0]) < delta) {
				s3=false;
				if(!mv_havePerl) ma_Anim_Player.SetBool("walks",false);else ma_Anim_Player.SetBool("stand",true);
				flag_minus=true;
				click=false;
				count--;
				print(count);
				busy_l=false;			
			}
			break;
		case 2:
			if(!s3 && C_ControlMenu.zvuk) { s3=true; GetComponent<AudioSource>().PlayOneShot(ml_Audio[2]);}	
			click=true;
			busy_l=true;
			if(!mv_havePerl) ma_Anim_Player.SetBool("walks",true);else {ma_Anim_Player.SetBool("stand",false);ma_Anim_Player.SetBool("back",true);}
			player.transform.position = Vector3.MoveTowards (player.position,ml_StepsToPerl[1], smoothing_menu * Time.deltaTime);   
			if (Vector3.Distance (player.transform.position,ml_StepsToPerl[1]) < delta) {
				s3=false;
				if(!mv_havePerl) ma_Anim_Player.SetBool("walks",false);else ma_Anim_Player.SetBool("stand",true);
				flag_minus = true;
				click=false;
				count--;
				print(count);
				busy_l = false;	
			}
			break;
		case 3:
			// Leaving the last waypoint makes the pearl unclickable again.
			pearl.GetComponent<Collider2D> ().enabled = false;
			if(!s3 && C_ControlMenu.zvuk) { s3=true; GetComponent<AudioSource>().PlayOneShot(ml_Audio[3]);}	
			busy_l = true;
			click = true;
			if(!mv_havePerl) ma_Anim_Player.SetBool("walks",true);else {ma_Anim_Player.SetBool("stand",false);ma_Anim_Player.SetBool("back",true);}
				player.transform.position = Vector3.MoveTowards (player.position,ml_StepsToPerl [2], smoothing_menu * Time.deltaTime);
				if (Vector3.Distance (player.transform.position,ml_StepsToPerl [2]) < delta) {
					s3=false;
					if(!mv_havePerl) ma_Anim_Player.SetBool("walks",false);else ma_Anim_Player.SetBool("stand",true);
					flag_minus = true;
					count--;
				click = false;	
					busy_l = false;
				}
			break;
		}
	}

	/// <summary>
	/// Checks every fresh press for menu buttons by tag. "repeat" reloads the diver scene, while
	/// "menu" and "exit" load the game selection scene. Each calls C_StartGoogle.f_InterStart after
	/// the load call.
	/// </summary>
	public void f_menu_Key_Control(){
		if (Input.GetMouseButtonDown(0)) {

			RaycastHit2D hit2 = Physics2D.Raycast (Camera.main.ScreenToWorldPoint (Input.mousePosition), Vector2.zero);
			if (hit2.collider != null) {
				if (hit2.collider.tag == "repeat") {
					Application.LoadLevel ("diver");
					C_StartGoogle.f_InterStart ();
				}
				if (hit2.collider.tag == "menu") {
					Application.LoadLevel ("selection of games");
					C_StartGoogle.f_InterStart ();
				}
				if (hit2.collider.tag == "exit") {
					if(C_ControlMenu.zvuk) GetComponent<AudioSource>().PlayOneShot(ml_Audio[5]);
					Application.LoadLevel ("selection of games");
					C_StartGoogle.f_InterStart ();
				}
			}
		}
	}
}
