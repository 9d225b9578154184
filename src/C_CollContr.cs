/*
 * Inside a 2D "deathplace" trigger, resets the motion animation, jumps to a random point and
 * raises the static flag C_Chicken uses to stop its coroutines.
 */
using UnityEngine;

public class C_CollContr : MonoBehaviour {

	public Animator ma_Animator;
	private C_Chicken mc_Chiken;
	private float time;
	public static bool flag = false;
	[HideInInspector]
	public bool b = true;

	void Start () 
	{
		

	}



	void OnTriggerStay2D(Collider2D other)
	{
		print("lol");
		if (other.CompareTag("deathplace"))
		{
			print("lol");
			ma_Animator.SetInteger("motion", 0);
			transform.position = new Vector3(Random.Range(-4.0f, 4.0f),Random.Range(-2.0f, 1.4f),0);
			flag = true;
		}
	}
	void Update () 
	{
	}
}
