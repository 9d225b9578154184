/*
 * Runs a tap game. Start applies the shared sound flag to the music object, logs a screen view,
 * zeroes the score and spawns the first chicken from prefab 0. Each frame, f_Click raycasts mouse
 * taps and passes them to f_Generate, which swaps tapped chickens or lays eggs. When the static
 * C_CollContr.flag is raised, every coroutine on this component stops. f_Exit and its coroutines
 * move a menu between the origin and its saved place, hiding and restoring items.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class C_Chicken : MonoBehaviour {

	public List<GameObject> ml_Prefab = new List<GameObject>();
	public List<GameObject> ml_Chicken = new List<GameObject>();
	public List<GameObject> ml_Eggs = new List<GameObject>();
	private float respawnTime = 0.4f;
	private int count_Chicken = 1;
	public int count_egg;
	public int count_chicken;
	public Transform egg;
	public Transform chicken;
	public Transform menu;
	public GameObject fon;
	private GameObject txt;
    public int count;
	private Vector3 v;
	public float smoothing_chick;

	private float scale_egg = 0.3f;
	private float scale_chicken = 0.5f;

	public float smoothing_menu;

	private bool menu_active;
	
	public AudioClip egsSound;
	public AudioClip chickSound;
	public int Max_Score = 999;

	public GameObject audio1;

	public List<AudioClip> ml_EggsSound = new List<AudioClip>();
	public List<AudioClip> ml_EggsChich = new List<AudioClip>();
	void Start () {
		if (!C_ControlMenu.zvuk) {
			audio1.SetActive(false);
		} else {
			audio1.SetActive(true);
		}
		GoogleAnalytics.Instance.LogScreen ("Hippo3v1_Game");
		C_MainMenu.f_SetBanerUP(false);
		Score = 0;
		GameObject mo_Item = Instantiate (ml_Prefab[0],new Vector3(0,0,0),Quaternion.identity) as GameObject;
		ml_Chicken.Add(mo_Item);
	}
		
	public List<GameObject> go = new List<GameObject>();

	void Update () 
	{
		f_Click ();

		// The flag is static and set by C_CollContr. Clearing it right after stopping means each
		// raise causes one stop.
		if (C_CollContr.flag) 
		{
			StopAllCoroutines ();
			C_CollContr.flag = false;
			print("1");
		}
	}
	
	/// <summary>
	/// Static, so the value is shared by every instance and outlives the scene. Start resets it to
	/// zero on each load.
	/// </summary>
	private static int Score = 0;

	void f_Click()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) 
		{
			Application.LoadLevel("selection of games");		
		}
		if (Input.GetMouseButtonDown(0))
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if (Physics.Raycast(ray, out hit, 500.0f))
			{
				if (hit.collider.CompareTag("Item"))
				{
					print("click");
					C_Item mc_Item = hit.collider.GetComponent<C_Item>();
					// An id 0 item plays its "drop" animation and a random chicken clip; any other
					// id draws from the egg clips. Integer Random.Range excludes the upper bound,
					// so any non-empty list gives a valid index.
					if (mc_Item.m_Id == 0)
					{
						mc_Item.ma_Animator.SetBool("drop", true);
						if (C_ControlMenu.zvuk)
						{
							GetComponent<AudioSource>().PlayOneShot(ml_EggsChich[Random.Range(0, ml_EggsChich.Count)]);
						}

						print("chiken");
						f_Generate(mc_Item.m_Id, mc_Item.f_getPos(), mc_Item);
					}
					else
					{
						print("egg");
						if (C_ControlMenu.zvuk)
						{
							GetComponent<AudioSource>().PlayOneShot(ml_EggsSound[Random.Range(0, ml_EggsSound.Count)]);
						}
						f_Generate(mc_Item.m_Id, mc_Item.f_getPos(), mc_Item);
					}
				}
				if (hit.collider.CompareTag("button"))
				{
					C_StartGoogle.f_InterStart();
					Application.LoadLevel("selection of games");
					C_MainMenu.f_SetBanerUP(true);
				}
			}
		}
	}
	/// <summary>
	/// The score rises only for tag "score" and only below Max_Score. The text is padded to three
	/// digits, so 7 shows "007" and 42 shows "042". Tag "score1" instead copies the "score" text
	/// behind a "Score: " prefix.
	/// </summary>
	void f_Score(string tag)
	{
		txt = GameObject.FindWithTag(tag);
		if (Score < Max_Score && tag == "score") {
			Score++;
		}
		string str1 = Score.ToString ();
		
		if (tag == "score1") {
			txt.GetComponent<TextMesh>().text = "Score: " + GameObject.FindWithTag ("score").GetComponent<TextMesh>().text;
		} else if (str1.Length < 2) {
			txt.GetComponent<TextMesh>().text = "00" + Score.ToString ();
		} else if (str1.Length == 2) {
			txt.GetComponent<TextMesh>().text = "0" + Score.ToString ();
		} else {
			txt.GetComponent<TextMesh>().text = Score.ToString ();
		}
	}	
	
	void f_Generate(int id, Vector3 pos, C_Item mc_Item)
	{
		// The tapped chicken is destroyed and a new one spawned at its position. With ten or more
		// listed, the oldest at index 0 is also destroyed, so a list of 10 grows to 11 and returns
		// to 10.
		if (id == 0) {
			Destroy (mc_Item.f_getGO());
		
			if(ml_Chicken.Count < 10)
			{
				GameObject mo_Item = Instantiate (ml_Prefab[id],pos,Quaternion.identity) as GameObject;
			    ml_Chicken.Add(mo_Item);
				print(ml_Chicken.Count);
			}
			else if (ml_Chicken.Count >= 10 )
			{
				GameObject mo_Item = Instantiate (ml_Prefab[id],pos,Quaternion.identity) as GameObject;
				ml_Chicken.Add(mo_Item);
				Destroy(ml_Chicken[0].gameObject);
				ml_Chicken.RemoveAt(0);
			}
		} else {
			// The egg uses the prefab at the tapped id. The tapped item then walks away, but only
			// if its game object still exists.
			GameObject mo_Item = Instantiate (ml_Prefab[id],pos,Quaternion.identity) as GameObject;
			ml_Eggs.Add (mo_Item);
			if (mc_Item.f_getGO() != null)
			{
				StartCoroutine (f_Move_Cor (mc_Item.f_getGO().transform));
			}
		}
	}
	
	public void f_StartMove(C_Item _mc_Item)
	{
		StartCoroutine (f_Move_Cor (_mc_Item.f_getGO().transform));
	}
	/// <summary>
	/// The random target stays inside the screen with a 0.5 margin, taken from the bottom-left
	/// world corner. The item's parent transform is moved, not the item itself.
	/// </summary>
	public IEnumerator f_Move_Cor (Transform item)
	{
		item.GetComponent<Animator>().SetInteger("motion", 1);
		float m_left = Camera.main.ScreenToWorldPoint (Vector3.zero).x + 0.5f;
		float m_down = Camera.main.ScreenToWorldPoint (Vector3.zero).y + 0.5f;
		// m_left is negative, so the range runs from 0.8·m_left to −0.8·m_left. With m_left = −4,
		// that gives −3.2 to 3.2.
		float x = Random.Range(m_left - m_left*0.2f, -m_left + m_left*0.2f);
		// m_down is negative, so with m_down = −2 the range runs from −2 to 2 − 1 = 1.
		float y = Random.Range(m_down, -m_down + m_down*0.5f);
		while (Vector3.Distance(item.transform.parent.position,new Vector3(x,y,0)) > 0.05f )
		{
			item.transform.parent.position = Vector3.MoveTowards(item.transform.parent.position,new Vector3(x,y,0), smoothing_chick * Time.deltaTime);

			yield return null;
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
	/// <summary>
	/// Restores the menu to the position f_Exit saved in v, then reactivates every Item.
	/// FindObjectsOfTypeAll is used because it also returns inactive objects, which tag lookups
	/// miss.
	/// </summary>
	public IEnumerator f_Enter_Cor()
	{
		while (Vector3.Distance(menu.transform.position, v) > 0.05f )
		{
			menu.transform.position = Vector3.MoveTowards(menu.transform.position,v , smoothing_menu * Time.deltaTime);
			
			yield return null;
		}
		GameObject[] pList = Resources.FindObjectsOfTypeAll(typeof(GameObject)) as GameObject[];
		int pLen = pList.Length;
		for (int n = 0; n < pLen; n++)
		{ 
			GameObject pOb = pList[n];
			if (pOb.tag == "Item")
			{
				pOb.gameObject.SetActive(true);
			}
		}
	}
	
	/// <summary>
	/// The first call hides all active Items, saves the menu position in v and slides the menu to
	/// the origin. The next call slides it back and shows the Items again.
	/// </summary>
	void f_Exit()
	{
		GameObject[] go = GameObject.FindGameObjectsWithTag("Item");
		if (!menu_active) {
			for (int j = 0; j < go.Length; j++)
			{
				go[j].gameObject.SetActive(false);
			}
			v = menu.transform.position;
			StartCoroutine (f_Exit_Cor ());
			menu_active = true;
		} else {
			StartCoroutine (f_Enter_Cor ());
			menu_active = false;
		}
	}
}
