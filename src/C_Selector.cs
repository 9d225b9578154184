/*
 * Animates the game-selection screen and turns taps into scene loads. Start enables the scene
 * colliders and runs f_GoPosition. That moves the parent to first_point_allscene, bounces it out
 * by mv_delta_jump and back, then moves each scene object to its ml_position entry. Escape or a
 * tap on an exit-tagged collider loads scene m. Any other tapped collider's C_SelecorType value
 * picks build scene 5, 4 or 3.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class C_Selector : MonoBehaviour {

	public GameObject mv_parrent_scenes;	
	
	public Vector3	first_point_allscene;
	public Vector3  mv_delta_jump;
	public float	mv_smoothing_menu;
	public float	mv_delta_jum;
	
	
	public List<GameObject> ml_scenes = new List<GameObject>();
	
	public List<Vector3> ml_position = new List<Vector3>();
	
	
	// Use this for initialization
	void Start () 
	{
		for(int i = 0; i < ml_scenes.Count; i++)
		{
			ml_scenes[i].GetComponent<BoxCollider2D>().enabled = true;	
		}
		StartCoroutine(f_GoPosition());
	}
	
	IEnumerator f_GoPosition()
	{
		// Every move below counts as done once within 0.05 units of its target.
		float v_delta = 0.05f; 
		
		while(Vector3.Distance(mv_parrent_scenes.transform.position,first_point_allscene)>v_delta)
		{
			mv_parrent_scenes.transform.position = Vector3.MoveTowards(mv_parrent_scenes.transform.position, first_point_allscene, mv_smoothing_menu * Time.deltaTime);
			yield return null;
		}
		while(Vector3.Distance(mv_parrent_scenes.transform.position,(first_point_allscene + mv_delta_jump))>v_delta)
		{
			// The bounce out and back uses mv_delta_jum as speed, not mv_smoothing_menu.
			mv_parrent_scenes.transform.position = Vector3.MoveTowards(mv_parrent_scenes.transform.position, first_point_allscene + mv_delta_jump, mv_delta_jum * Time.deltaTime);
			yield return null;
		}
		while(Vector3.Distance(mv_parrent_scenes.transform.position,first_point_allscene)>v_delta)
		{
			mv_parrent_scenes.transform.position = Vector3.MoveTowards(mv_parrent_scenes.transform.position, first_point_allscene, mv_delta_jum * Time.deltaTime);
			yield return null;
		}
		
		// Scene objects move one at a time, so ml_position needs an entry for each one.
		for (int i = 0 ; i < ml_scenes.Count; i++)
		{
			while(Vector3.Distance(ml_scenes[i].transform.position,ml_position[i])>v_delta)
			{
				ml_scenes[i].transform.position = Vector3.MoveTowards(ml_scenes[i].transform.position, ml_position[i], mv_smoothing_menu * Time.deltaTime);
				yield return null;	
			}
		} 
		for(int i = 0; i < ml_scenes.Count; i++)
		{
			ml_scenes[i].GetComponent<BoxCollider2D>().enabled = true;	
		}	
	}
	
	/// <summary>
	/// Value 0 loads build index 5, 1 loads 4, 2 loads 3; other values load nothing.
	/// </summary>
	void f_ChooseGame( int scene)
	{
		switch(scene)
		{
			case 0 :
				Application.LoadLevel(5); 
				break;
			case 1 : 
				Application.LoadLevel(4);
				break;
			case 2 : 
				Application.LoadLevel(3);
				break;
		}
	}
	
	void f_ButtonController()
	{
		if(Input.GetMouseButtonDown(0))
		{
			RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
			if(hit.collider != null)
			{
                if (hit.collider.tag == "exit")
                {
                    C_StartGoogle.f_InterStart();
                    Application.LoadLevel("m");
                }
                else
                {
					// Every non-exit collider hit must carry C_SelecorType.
					hit.collider.gameObject.GetComponent<C_SelecorType>().f_StartScaleDown();

					f_ChooseGame((int)hit.collider.gameObject.GetComponent<C_SelecorType>().me_ButtonType);
			    }
            }
		}
	}

	void Update () 
	{
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel("m");
        }
        f_ButtonController();
    }
	
}
