/*
 * Runs the egg mini-game. Start builds a pool of egg objects and selects chicken 0. Each frame,
 * Update handles the menu buttons. While C_DestrEgg.lose is false, it also reads chicken taps and,
 * at a shrinking interval, launches a free egg from the pool into a random lane 0–3 and marks it
 * busy; Eggs.f_SetStartPos frees it again. The static check_chiken holds the tapped chicken's
 * index and num_egg is read and written through GetNumEgg and SetNumEgg, so both are shared by
 * every instance.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

public class C_GameControler : MonoBehaviour {

	public Transform            ms_EggParent;
	public GameObject           ms_PrefabEgg;

	public Vector2              basket;

    public GameObject           dest_egg;
    public GameObject		    player;
    public GameObject 		    dest_egg1;
    public GameObject 		    d_egg_view1;
    public GameObject 		    d_egg_view2;

	/// <summary>
	/// Static, so it starts at -1 once and keeps its value across scene reloads.
	/// </summary>
	public static int num_egg     = -1;
    /// <summary>
    /// Index 0–3 of the chicken last tapped; Start sets it to 0 so play begins with the first
    /// chicken chosen.
    /// </summary>
    public static int check_chiken= -1;

    /// <summary>
    /// Filled by f_InitEgg with countEggs entries; f_GetID draws indices into it.
    /// </summary>
    public List<Eggs>           ml_Eggs     = new List<Eggs>();
	public List<int>			queq		= new List<int>();

	public int                  countEggs   = 20;

	public AudioClip		    sound;
	
	public GameObject 	        audio1;
	
	public List<AudioClip>      ml_Audio    = new List<AudioClip>();

    /// <summary>
    /// Time.time of the last launch; starting at 0 puts the first launch once Time.time passes
    /// t_multipl, 4 s.
    /// </summary>
    private float               m_time      =  0f;
    public  AudioClip           eggmove;
    /// <summary>
    /// Animator bool names indexed by lane: lane 0 plays egg1, lane 3 plays egg4.
    /// </summary>
    private List<string>        numAnim     = new List<string>();
    /// <summary>
    /// Seconds between launches, cut by 0.1 after each launch while above max_creation, so 4 s
    /// falls to about 1.1 s after roughly 29 launches.
    /// </summary>
    private float               t_multipl   = 4f;
    private float               max_creation= 1.1f;

	private void Start()
	{
        check_chiken = 0;
		SetChiken(0);
		// Sound toggle comes from the static C_ControlMenu.zvuk set elsewhere.
		if(C_ControlMenu.zvuk==false)
		{
			audio1.SetActive(false);
		}
		else
		{
			audio1.SetActive(true);
		}


        GoogleAnalytics.Instance.LogScreen("Hippo3v1_Game");

        C_MainMenu.f_SetBanerUP(true);

        // The pool must exist before the first Update, because f_GetID indexes ml_Eggs.
        f_InitEgg();

        numAnim.Add("egg1");
        numAnim.Add("egg2");
        numAnim.Add("egg3");
        numAnim.Add("egg4");

        d_egg_view1.GetComponent<Renderer>().enabled   = false;
        d_egg_view2.GetComponent<Renderer>().enabled   = false;

        // lose is static and would otherwise keep a true value from the previous round after a
        // reload, skipping the game branch in Update.
        C_DestrEgg.lose = false;
    }
	
	private void Update()
	{
        // Runs outside the lose check, so repeat, menu and exit still respond after a loss.
        f_Key_Control_menu();

        if (C_DestrEgg.lose == false)
        {
            f_Key_Control();


            // Example: with m_time 10 and t_multipl 3.5, the next launch fires on the first frame
            // after Time.time exceeds 13.5.
            if (m_time+t_multipl < Time.time)
            {
                int i = f_GetID();
                // The int overload of Random.Range excludes 4, so r is 0–3 and indexes numAnim;
                // ml_Audio below needs at least four clips.
                int r = Random.Range(0, 4);
                ml_Eggs[i].s_id = r;

                if (C_ControlMenu.zvuk == true) { GetComponent <AudioSource>().PlayOneShot(eggmove); }
                ml_Eggs[i].ma_Animator.SetBool(numAnim[r], true);

                if (C_ControlMenu.zvuk == true) { GetComponent <AudioSource>().PlayOneShot(ml_Audio[Random.Range(0, 4)]); }

                
                // Keeps f_GetID from choosing this egg again until Eggs.f_SetStartPos clears the
                // flag.
                ml_Eggs[i].m_IsBusy = true;

                m_time = Time.time;

                d_egg_view1.GetComponent<Renderer>().enabled    = false;
                d_egg_view2.GetComponent<Renderer>().enabled    = false;


                if(t_multipl>max_creation)
                { t_multipl-=0.1f; }

            }

            exit();
        }
    }
	
	/// <summary>
	/// Each prefab copy needs a child named egg1 with an Eggs component; f_Start stores the parent
	/// position as its return point and hands back the component for the pool.
	/// </summary>
	private void f_InitEgg()
	{
		for (int i=0; i<countEggs; i++)
		{
			GameObject go = Instantiate(ms_PrefabEgg, ms_EggParent.position , Quaternion.identity)as GameObject;
			go.name = "egg_game";
			ml_Eggs.Add(go.transform.FindChild("egg1").GetComponent<Eggs>().f_Start(ms_EggParent.position));
		}
	}

	/// <summary>
	/// Escape loads the selection scene. A click first clears all four chicken bools and plays the
	/// click sound, then a zero-length 2D ray at the pointer picks the chicken whose collider has a
	/// matching name. That sets its bool and check_chiken to 0–3. A click on nothing leaves all
	/// four bools false and check_chiken unchanged.
	/// </summary>
	private void f_Key_Control()
	{
		if(Input.GetKeyDown(KeyCode.Escape)==true)
		{
			Application.LoadLevel("selection of games");
		}
        if (Input.GetMouseButtonDown(0))
        {

           	player.GetComponent<Animator>().SetBool("курица1", false);
			player.GetComponent<Animator>().SetBool("курица2", false);
			player.GetComponent<Animator>().SetBool("курица3", false);
			player.GetComponent<Animator>().SetBool("курица4", false);
			
			if(C_ControlMenu.zvuk == true) {AudioSource.PlayClipAtPoint(sound, Camera.main.transform.position);} 
			
            RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
            if (hit.collider != null)
            {
                if (hit.collider.gameObject.name == "курица_01")
                {
					player.GetComponent<Animator>().SetBool("курица1", true);
                    check_chiken = 0;
					SetChiken(0);
                    return;
                }
                if (hit.collider.gameObject.name == "курица_02")
                {
					player.GetComponent<Animator>().SetBool("курица2", true);
                    check_chiken = 1;
					SetChiken(1);
                    return;
                }
                if (hit.collider.gameObject.name == "курица_03")
                {
					player.GetComponent<Animator>().SetBool("курица3", true);
                    check_chiken = 2;
					SetChiken(2);
                    return;
                }
                if (hit.collider.gameObject.name == "курица_04")
                {
					player.GetComponent<Animator>().SetBool("курица4", true);
                    check_chiken = 3;
					SetChiken(3);
                    return;
                }
            }
       }
    }

    /// <summary>
    /// Repeat reloads scene ce, while menu and exit load the selection scene. All three call
    /// C_StartGoogle.f_InterStart; repeat and menu first call C_MainMenu.f_StartInter, which acts
    /// at most once per 90 s.
    /// </summary>
    private void f_Key_Control_menu()
    {
        if (Input.GetMouseButtonDown(0))
        {
            RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
            if (hit.collider != null)
            {
                if (hit.collider.tag == "repeat")
                {
                    C_MainMenu.f_StartInter();
                    Application.LoadLevel("ce");
                    C_StartGoogle.f_InterStart();
                    return;
                }
                if (hit.collider.tag == "menu")
                {
                    C_MainMenu.f_StartInter();
                    Application.LoadLevel("selection of games");
                    C_StartGoogle.f_InterStart();
                    return;
                }
                if (hit.collider.tag == "exit")
                {
                    C_StartGoogle.f_InterStart();
                    Application.LoadLevel("selection of games");
                    return;
                }
            }
        }
    }

    /// <summary>
    /// GetKey is true on every frame Escape is held, not only on the press.
    /// </summary>
    void exit()
    {
        if (Input.GetKey(KeyCode.Escape))
        {
            C_MainMenu.f_StartInter();
            C_MainMenu.f_SetBanerUP(true);
            Application.LoadLevel("selection of games");
        }
    }

    public int GetNumEgg()
	{
		return num_egg;
	}
	
	public int GetChiken()
	{
		return check_chiken;
	}
	
	public static void SetNumEgg(int n)
	{
		num_egg = n;
	}
	
	public static void SetChiken(int n)
	{
		check_chiken = n;
	}

    /// <summary>
    /// Draws random pool indices until a slot that is not busy is found.
    /// </summary>
    private int f_GetID()
    {
        int r = 0;
        // Redraws until a free slot appears; with 15 of 20 busy it takes 4 draws on average.
        do
        {
            r = Random.Range(0, countEggs);
        } while (ml_Eggs[r].m_IsBusy==true);
        return r;
    }
}
