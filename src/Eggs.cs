/*
 * Holds one pooled egg's state. f_Start records its return position and s_id stores its lane.
 * f_SetStartPos frees the egg by clearing m_IsBusy, moving ms_Main back to that position and
 * zeroing this object's local offset.
 */
using UnityEngine;

public class Eggs : MonoBehaviour {
	
	public Animator ma_Animator;

    public Transform ms_Main;

    private Vector3 m_StartPos;

    [HideInInspector]
    public bool m_IsBusy = false;

	private int m_id ;
	 
	public int s_id
	{
		set { m_id = value; }
		get { return m_id; }
	}

    public Eggs f_Start(Vector3 pos)
    {
        m_StartPos = pos;
        return this;
    }

    public void f_SetStartPos()
    {
        m_IsBusy    = false;
        ms_Main.transform.position = m_StartPos;
        transform.localPosition = Vector3.zero;
        print(transform.localPosition);
    }
}
