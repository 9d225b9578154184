/*
 * On entering a "deathplace" trigger, asks the scene's C_Chicken to walk this C_Item to a random
 * point.
 */
using UnityEngine;

public class C_DeatPlace : MonoBehaviour {

	private C_Chicken mc_Chiken;
	void Start ()
	{
		mc_Chiken = FindObjectOfType<C_Chicken>();
	}

	void OnTriggerEnter(Collider other)
	{
		print("GetOUT");
		if (other.CompareTag("deathplace"))
		{
			mc_Chiken.f_StartMove(GetComponent<C_Item>());
		}


	}
}
