/*
 * Animates one item. Every 5 s, while b is true and m_Id is non-zero, it sets the animator's
 * motion to 2 or 3. On entering a trigger tagged deathplace it moves its parent to a random spot
 * within x −4..4 and y −2..1.4. The 3D handler also resets motion to 0; the 2D one does not.
 */
using UnityEngine;

public class C_Item : MonoBehaviour {

	
	public Animator ma_Animator;
	[HideInInspector]
	public bool b = true;

	private C_Chicken mc_Chiken;
	
	/// <summary>
	/// Items with id 0 never get the timed motion change in Update.
	/// </summary>
	public int m_Id;

	private float time;

	void Start () 
	{
		b = true;
	    time = Time.time;
	}
		
	public Vector3 f_getPos()
	{
		return transform.position;
	}
	
	public void f_Start(C_Chicken chiken)
	{
		mc_Chiken = chiken;
	}
	
	public GameObject f_getGO()
	{
		return gameObject;
	}

	void OnTriggerEnter(Collider other)
	{
        print("lol");
        if (other.CompareTag("deathplace") == true)
        {
            print("lol");
            ma_Animator.SetInteger("motion", 0);
            // Moves the parent, so the whole group moves, not only this child.
            transform.parent.position = new Vector3(Random.Range(-4f, 4f), Random.Range(-2f, 1.4f), 0f);
        }
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        print("lol");
        if (other.CompareTag("deathplace") == true)
        {
            print("lol");
            transform.parent.position = new Vector3(Random.Range(-4f, 4f), Random.Range(-2f, 1.4f), 0f);
        }
    }

    void Update()
    {
        if (b == true)
        {
            if (time + 5f < Time.time)
            {
                if (m_Id != 0)
                {
                    print("1234");
                    time = Time.time;
                    // The int Random.Range excludes 4, so motion becomes 2 or 3.
                    ma_Animator.SetInteger("motion", Random.Range(2,4));
                }
            }
        }
    }

    public void f_SetMoution()
    {
        ma_Animator.SetInteger("motion", 0);
    }
}
