/*
 * A canvas-based rate prompt run as a single persistent instance, whose panel slides with DOTween
 * between an off-screen start position and y = 0. ShowRateWhithDelay counts calls in memory and
 * opens the panel on every (countDelay + 1)th call unless the 666 marker is stored. StarPress
 * forwards star clicks to SetStar, and RateButton opens the store only for a star index above 2
 * before closing. Opening and closing raise OnOpen and OnClose, which turn off or on the canvas
 * child buttons.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using Local = C_Enums.Local;

public class RateUs : MonoBehaviour
{
    public const string k_RateWindow = "ShowWindow";
    public const string k_isRate = "isRate";

    public static RateUs Instance;
	public int countDelay;
	private int curentCount;
	public Text textUp;
	public Text textDown;
    public AudioSource audioSource;
    public List<RateData> ml_RateLangData = new List<RateData>();
    public RectTransform panel;
    private Vector2 startPos;
    public Button rateButton;
    public List<Image> mlStars = new List<Image>();
    private int setStars;

    public Canvas Canvas;


    public event Action OnOpen;
    public event Action OnClose;

    void Awake()
    {
        // Subscribed before the duplicate check, so a duplicate subscribes too but is then
        // destroyed.
        OnOpen += () => { Interacteble(false); };
        OnClose += () => { Interacteble(true); };

        if (!Instance)
        {
            Instance = this;
            DontDestroyOnLoad(this);
        }
        else
        {
            Destroy(gameObject);
            Debug.LogWarning("You have duplicate Rate in your scene!");
        }
    }

    void Interacteble(bool interacteble)
    {
        for(int i = 0; i < Canvas.transform.childCount; i++)
        {
            // Every direct child of Canvas needs a Button component for this loop.
            Canvas.transform.GetChild(i).GetComponent<Button>().interactable = interacteble;
        }
    }

	void Start()
	{
		// Places the panel above the canvas top: the canvas offsetMax.y plus 10, plus half the
		// panel's offsetMax.y.
		panel.anchoredPosition = startPos = new Vector2(0, getUp() + panel.offsetMax.y / 2);
	}

    public void Init(Local lang)
    {
        SetLang(lang);
    }

	public void ShowRateWhithDelay()
	{
		if (f_GetKey(k_isRate) == 666)
		{
			return;
		}

		// With countDelay 2, the first two calls raise the count to 2 and the third call shows the
		// panel and resets it, so the panel appears on every third call. The count is not saved
		// between sessions.
		if (curentCount == countDelay)
		{
			ShowRate(true);
			curentCount = 0;
		}
		else
		{
			curentCount++;
		}
	}

	public void ShowRate(bool isShow)
	{
		if (isShow)
		{
			if (OnOpen != null)
			{
				OnOpen();
			}
			// Tweens the anchored y to 0 over half a second.
			panel.DOAnchorPosY(0, 0.5f);

            if(audioSource.clip != null)
            {
                audioSource.Play();
            }

		}
		else
		{
            if (OnClose != null)
                OnClose();

            panel.DOAnchorPosY(startPos.y, 0.5f);
		}
	}

	float getUp()
	{
		RectTransform canvasRect = GetComponent<RectTransform>();
		return canvasRect.offsetMax.y + 10;
	}

	void SetLang(Local _lang)
	{
		// The last entry matching the language wins.
		foreach (RateData d in ml_RateLangData)
		{
			if (d.lang == _lang)
			{
				textUp.text = d.textUp;
				textDown.text = d.textDown;
                audioSource.clip = d.voise;
            }
		}
	}

    public void Rate()
    {
        string url_android = "market://details?id=" + "com.valreto.JalnonixGames";
        Application.OpenURL(url_android);
        // Once 666 is stored under isRate, ShowRateWhithDelay returns early.
        f_SetKey(k_isRate, 666);
        
    }

    public void RateButton()
    {
        // starID is zero-based, so only the fourth or fifth star leads to the store.
        if (setStars > 2)
        {
            Rate();
            ShowRate(false);
        }
        else
        {
            ShowRate(false);
        }
    }

    public void SetStar(int starID)
    {
        setStars = starID;

        for (int i = 0; i < mlStars.Count; i++)
        {

            if (i <= starID)
            {
                mlStars[i].color = new Color(1, 1, 1, 1);
            }
            else
            {
                mlStars[i].color = new Color(1, 1, 1, 0.5f);
            }
        }
        rateButton.interactable = true;
    }

    public static int f_SetKey(string _key, int _value)
    {
        PlayerPrefs.SetInt(_key, _value);
        return _value;
    }

    /// <summary>
    /// Unity calls Reset in the editor when the component is added or reset.
    /// </summary>
    void Reset()
    {
        setStars = 0;       
        rateButton.interactable = false;

        for (int i = 0; i < mlStars.Count; i++)
        {         
            mlStars[i].color = new Color(1, 1, 1, 0.5f);
           
        }
    }

    public static int f_GetKey(string _key)
    {
        if (PlayerPrefs.HasKey(_key) == true)
            return PlayerPrefs.GetInt(_key);
        else return -1;
    }
}

[Serializable]
public class RateData 
{
    public Local lang;
    public string textUp;
    public string textDown;
    public AudioClip voise;
}
