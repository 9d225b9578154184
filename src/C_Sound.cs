using UnityEngine;

public class C_Sound : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
	
	}

	/// <summary>
	/// Keeps this component alive across scene loads.
	/// </summary>
	void Awake()
	{
		DontDestroyOnLoad(this);
	}
	
}
