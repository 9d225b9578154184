/*
 * Keeps the GameObject holding this component alive across scene loads.
 */
using UnityEngine;

public class C_DontDestroyOnLoadRate : MonoBehaviour
{
	void Awake()
	{
		DontDestroyOnLoad(this);
	}

}
