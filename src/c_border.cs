/*
 * Snaps the object to a screen edge once in Start, taking the right edge as the negated left edge,
 * which holds only for a camera centred on x = 0.
 */
using UnityEngine;

public class c_border : MonoBehaviour {

	
	public enum borderSide
	{
		left,
		right,
		center,
		leftOffScene,
		rightOffScene
	}

	public borderSide me_side;
	public GameObject delta;
	float deltaX;
	float m_left;
	float m_right;
	
	void Start()
	{
		Vector3 b_leftBound = Camera.main.ScreenToWorldPoint(new Vector3(0,0,0));
		m_left = Camera.main.ScreenToWorldPoint(new Vector3(0, 0, 0)).x;
		m_right = -m_left;

		// Measured before any move, so the gap to delta keeps the scene's original spacing.
		deltaX = Mathf.Abs(gameObject.transform.position.x - delta.transform.position.x);


		if (me_side == borderSide.left)
		{
			transform.position = new Vector3(b_leftBound.x, transform.position.y, transform.position.z);
		}
		else {
			// Every side but left lands on the right edge first; the checks below then override
			// it.
			transform.position = new Vector3(b_leftBound.x * -1, transform.position.y, transform.position.z);
		}
		if (me_side == borderSide.center)
		{
			transform.position = new Vector3(b_leftBound.x, b_leftBound.y, transform.position.z);
		}

		if (me_side == borderSide.leftOffScene)
		{
			// Example: left edge at -5 and deltaX 2 put leftOffScene at -7 and rightOffScene at 7.
			transform.position = new Vector3(m_left - deltaX, transform.position.y, transform.position.z);
		}
		if (me_side == borderSide.rightOffScene)
		{
			transform.position = new Vector3(m_right + deltaX, transform.position.y, transform.position.z);
		}
	}
}
