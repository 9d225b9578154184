/*
 * Runs the menu exit transition as a coroutine that f_ButtonOff starts. It first disables the menu
 * buttons' colliders. Then, each frame, it fades the buttons out while shrinking and moving the
 * main camera, fades the scene window in and the house out at set zoom levels. Two seconds after
 * the zoom stops, it loads scene index 2.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class C_ButtonOff : MonoBehaviour {


	public GameObject ms_Button;
	public GameObject ms_AppName;
	public SpriteRenderer ms_SceneWindow;
	public SpriteRenderer ms_House;

	public List<SpriteRenderer> ml_ButtonsMenu = new List<SpriteRenderer>();
	// Use this for initialization
	void Start () 
	{
	
	}

	public void f_ButtonOff(){
		StartCoroutine(c_ButtonsOff());
	}
	
	IEnumerator c_ButtonsOff(){
		Vector3 camDest = new Vector3 (0, -0.5f, -10);
		bool b = false;
		
		
		// The bound is Count-1, so the last list entry keeps its collider enabled.
		for (int i = 0; i < ml_ButtonsMenu.Count-1; i++) {
			ml_ButtonsMenu[i].GetComponent<BoxCollider>().enabled = false;
		}
		while (!b) {
			for (int i = 0; i < ml_ButtonsMenu.Count; i++) {
				ml_ButtonsMenu[i].color = ml_ButtonsMenu[i].color - new Color(0,0,0,0.9f)*Time.deltaTime;
			}
			Camera.main.orthographicSize -= 0.75f*Time.deltaTime;
			Camera.main.transform.position = Vector3.MoveTowards(Camera.main.transform.position, camDest, (Time.deltaTime*0.5f));
			if (Camera.main.orthographicSize <= 2f)
			{
				ms_SceneWindow.color = ms_SceneWindow.color + new Color(0,0,0,0.9f)*Time.deltaTime*1;
			}
			if (Camera.main.orthographicSize <= 0.68f)
			{
				ms_House.color = ms_House.color - new Color(0,0,0,0.9f)*Time.deltaTime*8;
			}
			// Only entry 1 is tested, so the list needs at least two entries. At 0.9 alpha per
			// second, an opaque button reaches zero after about 1.1 seconds.
			if (ml_ButtonsMenu[1].color.a <= 0){
				for (int i = 0; i < ml_ButtonsMenu.Count; i++) {
					ml_ButtonsMenu[i].color = new Color (0,0,0,0);
				}
				ms_Button.SetActive(false);
				ms_AppName.SetActive(false);
			}
			// The size shrinks 0.75 per second. Once it reaches 0.47 the loop ends and the size
			// snaps to 0.44.
			if (Camera.main.orthographicSize <= 0.47f)
			{
				b = true;
				Camera.main.orthographicSize = 0.44f;
			}
			yield return null;
		}
		yield return new WaitForSeconds (2.0f);
		Application.LoadLevel (2);

		yield return null;
	}
}
