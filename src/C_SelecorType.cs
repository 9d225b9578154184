using UnityEngine;




public class C_SelecorType : MonoBehaviour {

    public C_Enums.Selecor me_ButtonType;

    private Vector3 m_Scale;
	// Use this for initialization
	void Start () 
    {
        m_Scale = transform.localScale;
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

        // Restores the scale saved in Start.
        transform.localScale =  m_Scale;
        return me_ButtonType;
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
