/*
 * Runs the main menu. Start sets the locale from the device language, initializes the scene's
 * C_Locale and loads the voice clips for that locale. Each frame, Escape quits. A press on a
 * button-tagged collider shrinks that button through C_ButtonType, and the release restores it and
 * runs its action. Every 7 s a random voice clip plays. Its static m_Time also throttles
 * f_StartInter for callers in other scenes.
 */
using UnityEngine;
using System.Collections.Generic;

public class C_MainMenu : MonoBehaviour {

    public AudioClip            butclick;
    public AudioClip            butPlay;

    public AudioSource          mas_Audio;

    private C_ButtonType        mc_ButType;

    /// <summary>
    /// Shared with C_Locale, which reads it to place the flag and writes it after a slide.
    /// </summary>
    public static C_Enums.Local me_Locale = default(C_Enums.Local);

    private Dictionary<int, int> md_LoadScenes = new Dictionary<int, int>();
    private List<AudioClip>     ml_Voises = new List<AudioClip>();

    /// <summary>
    /// m_Time throttles f_StartInter and m_Time1 spaces the voice clips; Awake and Start both set
    /// them to the scene's start time.
    /// </summary>
    public static float m_Time;
    public static float m_Time1;

	void Awake () 
    {
        m_Time = Time.time;
        m_Time1 = Time.time;
    }

	void Start () 
    {
        m_Time = Time.time;
        m_Time1 = Time.time;
        // Must precede C_Locale.f_Start and f_LoadSound, which both read me_Locale; the scene
        // needs a C_Locale object.
        me_Locale = C_Locale.f_GetLang();
        FindObjectOfType<C_Locale>().f_Start();
        print(me_Locale);
        f_LoadSound();
        md_LoadScenes.Add(0,2);
	}

    void Update()
    {
        f_Click();
        f_PlaySomeOne();
    }

    void f_Click()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }

        if (Input.GetMouseButtonDown(0))
        {
            f_GetItem();
        }
        // Acts on the button pressed, even if the pointer has moved off it; clearing mc_ButType
        // keeps a later release from acting again.
        if (Input.GetMouseButtonUp(0)&&mc_ButType!=null)
        {
            f_ButClick(mc_ButType.f_StartScaleUp());
            mc_ButType = null;
        }
    }

    void f_GetItem()
    {
        Ray touch = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;

        if (Physics.Raycast(touch, out hit, 50f))
        {
            if (hit.collider.CompareTag("button"))
            {
                mc_ButType = hit.collider.GetComponent<C_ButtonType>().f_StartScaleDown();
            }
        }
    }

    /// <summary>
    /// Back, Menu and Sound only log. Exit, Pro, Site and Rate play the click sound, and the two
    /// play buttons play butPlay and load build scenes 2 and 3.
    /// </summary>
    void f_ButClick(C_Enums.ButtonType me_But)
    {
        switch (me_But)
        {
            case C_Enums.ButtonType.eBack :
                print(C_Enums.ButtonType.eBack);
                break;
            case C_Enums.ButtonType.eExit :
                print(C_Enums.ButtonType.eExit);
                 GetComponent <AudioSource>().PlayOneShot(butclick);
                Application.Quit();
                break;
            case C_Enums.ButtonType.eMenu :
                print(C_Enums.ButtonType.eMenu);
                break;
            case C_Enums.ButtonType.ePro:
                 GetComponent <AudioSource>().PlayOneShot(butclick);
                Application.OpenURL("market://details?id=com.talvelin.peppaminigamespro");
                print(C_Enums.ButtonType.ePro);
                break;
            case C_Enums.ButtonType.ePlayOne :
                 GetComponent <AudioSource>().PlayOneShot(butPlay);
                Application.LoadLevel(2);
                break;
            case C_Enums.ButtonType.ePlayOneTwo:
                 GetComponent <AudioSource>().PlayOneShot(butPlay);
                 Application.LoadLevel(3);
                 break;
            case C_Enums.ButtonType.eSite:
                 GetComponent <AudioSource>().PlayOneShot(butclick);
                print(C_Enums.ButtonType.eSite);
                Application.OpenURL("market://search?q=pub:Evdavio+pig+games");
                break;
            case C_Enums.ButtonType.eRate:
                 GetComponent <AudioSource>().PlayOneShot(butclick);
                print(C_Enums.ButtonType.eRate);
                Application.OpenURL("market://details?id=com.talvelin.peppaminigamesfree");
                break;
            case C_Enums.ButtonType.eSound:
                print(C_Enums.ButtonType.eSound);
                break;
            default:
                print("default");
                break;

        }
    }

    /// <summary>
    /// Only logs and resets the timer. Example: after a reset at 100 s, a call at 150 s does
    /// nothing and a call at 191 s logs and resets.
    /// </summary>
    public static void f_StartInter()
    {
        if (m_Time + 90f < Time.time)
        {
            Debug.Log("staetinter");
            m_Time = Time.time;
        }
    }

    public static void f_SetBanerUP(bool b)
    {
        if(b == true)
        {
            print("up");
        }
        else
        {
            print("down");
        }
    }

    void f_LoadSound()
    {
        // Loads from a Resources folder named after the enum value, such as RUS for Local.RUS.
        AudioClip[] tmp = Resources.LoadAll<AudioClip>(me_Locale.ToString());
        print(tmp.Length);
        for (int i = 0; i < tmp.Length; i++)
        {
            ml_Voises.Add(tmp[i]);
        }
    }

    void f_PlaySomeOne()
    {
        // The int Random.Range excludes Count, so any loaded clip can be picked.
        if (m_Time1 + 7f < Time.time)
        {
            m_Time1 = Time.time;
            mas_Audio.PlayOneShot(ml_Voises[Random.Range(0, ml_Voises.Count)]);
        }
    }

}
