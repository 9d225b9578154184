/*
 * Every trigger entry plays a sound when sound is on. If the entering object is an egg whose s_id
 * equals obj.GetChiken(), its four egg animator flags are cleared and it returns to its start
 * position. The score then rises and is shown zero-padded to three digits in the "score"-tagged
 * text.
 */
using UnityEngine;

public class C_Col : MonoBehaviour {

	public int Score;
	private float respawnTime = 1.0f;
	private GameObject txt;
	public GameObject dest_egg;
	public GameObject dest_egg1;
	public AudioClip sound;
	public int Max_Score = 999;
	private C_GameControler obj = new C_GameControler();

	void Start () 
	{
		
	}
		
	void OnTriggerEnter(Collider other)
	{
		if (C_ControlMenu.zvuk) {
			AudioSource.PlayClipAtPoint(sound, Camera.main.transform.position);
		}
		print ("CollENTER"); 
		if (other.CompareTag("egg") && obj.GetChiken() == other.GetComponent<Eggs>().s_id)
		{
			print ("ID TRUE!!!!!!!!!!!!!!!!!!");
			other.gameObject.GetComponent<Eggs>().ma_Animator.SetBool("egg1", false);
			other.gameObject.GetComponent<Eggs>().ma_Animator.SetBool("egg2", false);
			other.gameObject.GetComponent<Eggs>().ma_Animator.SetBool("egg3", false);
			other.gameObject.GetComponent<Eggs>().ma_Animator.SetBool("egg4", false);
			other.GetComponent<Eggs>().f_SetStartPos();
			txt = GameObject.FindWithTag("score");
			
			// At Max_Score the count stops rising and the text is left as it was.
			if (Score < Max_Score) {
				Score++;
				string str1 = Score.ToString ();
				
				if (str1.Length < 2) {
					txt.GetComponent<TextMesh> ().text = "00" + Score.ToString ();
				} else if (str1.Length == 2) {
					txt.GetComponent<TextMesh> ().text = "0" + Score.ToString ();
				} else {
					txt.GetComponent<TextMesh> ().text = Score.ToString ();
				}
			}
		}
	}
	public int GetScore()
	{
		return Score;
	}
}
