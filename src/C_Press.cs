/*
 * Gives press feedback to the tapped object. On mouse down, if a 3D or 2D ray at the pointer hits
 * this object, it plays aud and shrinks x and y by 10%. On mouse up it returns to the scale saved
 * at mouse down. Each instance runs this every frame on its own.
 */
using UnityEngine;

public class C_Press : MonoBehaviour {

	private Vector3 scale;
	private Vector3 start_scale;
	public  AudioClip aud;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{

        if (Input.GetMouseButtonDown(0))
        {
            // Saved on every press, even when this object is not hit, so a release restores the
            // scale from the latest press.
            start_scale = transform.localScale;
            // Example: scale (2, 1, 1) becomes (1.8, 0.9, 0); z is set to 0, not scaled.
            scale = new Vector3((transform.localScale.x - transform.localScale.x * 0.1f), transform.localScale.y - transform.localScale.y * 0.1f, 0);
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            // Both 3D and 2D colliders are checked. Only the tapped object itself reacts.
            if (Physics.Raycast(ray, out hit, 500) && hit.collider.gameObject == gameObject)
            {
                GetComponent<AudioSource>().PlayOneShot(aud);
                transform.localScale = scale;
            }
            RaycastHit2D hit2 = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
            if (hit2.collider != null && hit2.collider.gameObject == gameObject)
            {
                GetComponent<AudioSource>().PlayOneShot(aud);
                transform.localScale = scale;
            }
        }
        // For each ray, the scale is restored on a miss, or on a hit on any C_Press object with
        // this object's tag; a hit on any other collider leaves it unchanged.
        if (Input.GetMouseButtonUp(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit, 500))
            {
                if (hit.collider.gameObject.GetComponent<C_Press>() && hit.collider.gameObject.tag == transform.gameObject.tag)
                {
                    transform.localScale = start_scale;
                }
            }
            else
            {
                transform.localScale = start_scale;
            }
            RaycastHit2D hit2 = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
            if (hit2.collider != null)
            {
                if (hit2.collider.gameObject.GetComponent<C_Press>() && hit2.collider.gameObject.tag == transform.gameObject.tag)
                {
                    transform.localScale = start_scale;
                }
            }
            else
            {
                transform.localScale = start_scale;
            }
        }
    }
}
