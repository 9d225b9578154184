/*
 * Passes a mouse release on this star's collider to RateUs.SetStar with its index.
 */
using UnityEngine;

public class StarPress : MonoBehaviour {

    public int id;





	void OnMouseUp () 
    {
 
        print("UP");
        RateUs.Instance.SetStar(id);
	}
}
