/*
 * Keeps this object across scene loads and, when isManager is set, loads build scene 1 three
 * seconds after Awake.
 */
using UnityEngine;

public class C_StartManagerGoogle : MonoBehaviour {

    public bool isManager;
	// Use this for initialization
	void Awake () 
    {
        DontDestroyOnLoad(this);
        if(isManager)
        {
		    Invoke("f_Load", 3f);
        }
	}

    void f_Load()
    {
        Application.LoadLevel(1);
    }
}
