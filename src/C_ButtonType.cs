/*
 * Shrinks a button to 0.9 scale on press. On release it restores the scale saved in Start and
 * returns the button's configured type.
 */
using UnityEngine;

public class C_ButtonType : MonoBehaviour {

	public C_Enums.ButtonType me_ButtonType;
	private Vector3 m_Scale;
	// Use this for initialization
	void Start () {
		m_Scale = transform.localScale;
	}

	public C_ButtonType f_StartScaleDown() {
		transform.localScale = new Vector3 (0.9f, 0.9f, 0);
		return this;
	}

	public C_Enums.ButtonType f_StartScaleUp() {
		transform.localScale = m_Scale;
		return this.me_ButtonType;
	}
}
