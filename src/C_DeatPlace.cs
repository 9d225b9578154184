using UnityEngine;

public class C_DeatPlace : MonoBehaviour {

	private C_Chicken mc_Chiken;
	/// <summary>
	/// mc_Chiken is never assigned in the code shown here.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		print("GetOUT");
		if (other.CompareTag("deathplace"))
		{
			mc_Chiken.f_StartMove(other.GetComponent<C_Item>());
		}


	}
}
