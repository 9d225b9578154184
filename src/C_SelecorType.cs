using UnityEngine;




public class C_SelecorType : MonoBehaviour {

    public C_Enums.Selecor me_ButtonType;

    private Vector3 m_Scale;
	// Use this for initialization
	void Start () 
    {
	}

    /// <summary>
    /// Sets a fixed 0.9 scale for the pressed look and returns this, so callers can chain the call.
    /// </summary>
    public C_SelecorType f_StartScaleDown()
    {

        transform.localScale        = new Vector3(0.9f, 0.9f, 0);
        return this;
    }

    public C_Enums.Selecor f_StartScaleUp()
    {

        // Restores m_Scale, which is never assigned in the shown code, so it stays at its default
        // value.
        transform.localScale =  m_Scale;
        return me_ButtonType;
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
