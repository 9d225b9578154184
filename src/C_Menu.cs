/*
 * Menu button handlers: go to build scene 1 after the throttled f_StartInter, reload scene ce, or
 * quit.
 */
using UnityEngine;

public class C_Menu : MonoBehaviour {
	// Use this for initialization
	void Start ()
	{
		
	}
	
	public void Main_Menu()
	{
        C_MainMenu.f_StartInter();
        Application.LoadLevel(1);
    }
		
	public void Reapet()
	{
		Application.LoadLevel("ce");
	}
	
	public void Exit()
	{
        Application.Quit();
    }
}
