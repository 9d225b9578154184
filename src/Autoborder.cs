using UnityEngine;

/// <summary>
/// Places a side border at the screen edge to fit the screen width.
/// </summary>
public class Autoborder : MonoBehaviour {
	public Autoborber me_autoborder;
	public enum Autoborber{
		Left,
		Right
	}
	// Use this for initialization
	void Start () {
		// Screen x = 0 is the left edge; the right border uses -x, which assumes the camera is
		// centred on x = 0.
		Vector3 pos = Camera.main.ScreenToWorldPoint (new Vector3(0,121,0));
		transform.position=new Vector3((me_autoborder==Autoborber.Right) ? -pos.x : pos.x
		                               ,transform.position.y
		                               ,transform.position.z);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

}
