/*
 * Moves a fish left each frame and wraps it back to x = 10 once it reaches x = -10, drawing a new
 * speed on each wrap. The fish's tag picks which of three speed fields drives it, so a fish with
 * none of the three tags stays still.
 */
using UnityEngine;

public class C_Fish : MonoBehaviour {

    public Transform fish;

    private float speed1,speed2,speed3;

    void Start()
    {
        // The integer overload of Random.Range leaves out the maximum, so each speed is a whole
        // number from 1 to 4 units per second.
        speed1 = UnityEngine.Random.Range(1, 5);
        speed2 = UnityEngine.Random.Range(1, 5);
        speed3 = UnityEngine.Random.Range(1, 5);
    }


	// Update is called once per frame
	void Update () 
    {
        f_Move_Fish();
	}

    public void f_Move_Fish()
    {
        if (fish.gameObject.tag == "fish1")
        {
            if (fish.gameObject.transform.position.x > -10)
            {
                fish.gameObject.transform.Translate(Vector3.left * Time.deltaTime * speed1);
            }else
            {
                // The wrap keeps y and forces z to 0. For example, at speed 2 a fish crosses the
                // 20 units from 10 to -10 in about 10 seconds.
                fish.gameObject.transform.position = new Vector3(10, fish.gameObject.transform.position.y, 0);
                speed1 = UnityEngine.Random.Range(1, 5);
            }
        }

        if (fish.gameObject.tag == "fish2")
        {
            if (fish.gameObject.transform.position.x > -10)
            {
                fish.gameObject.transform.Translate(Vector3.left * Time.deltaTime * speed2);
            }
            else
            {
                fish.gameObject.transform.position = new Vector3(10, fish.gameObject.transform.position.y, 0);
                speed2 = UnityEngine.Random.Range(1, 5);
            }
        }

        if (fish.gameObject.tag == "fish3")
        {
            if (fish.gameObject.transform.position.x > -10)
            {
                fish.gameObject.transform.Translate(Vector3.left * Time.deltaTime * speed3);
            }
            else
            {
                fish.gameObject.transform.position = new Vector3(10, fish.gameObject.transform.position.y, 0);
                speed3 = UnityEngine.Random.Range(1, 5);
            }
        }
    }

}
