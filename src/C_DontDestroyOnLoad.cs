/*
 * Keeps up to five instances alive across scene loads, counted by a static field.
 */
using UnityEngine;

public class C_DontDestroyOnLoad : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	static int count = 0;

	void Awake()
	{
		count++;

		if(count > 5) 
		{
			count--;
			return;
		}
    DontDestroyOnLoad(this);
	}

	void Update () {
	
	}
}
