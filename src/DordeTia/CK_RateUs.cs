/*
 * A rate-us popup driven by a launch counter kept in PlayerPrefs. Init counts a launch and applies
 * localized text. f_ShowAtempt slides the window to y = 0 once the count reaches ShowCount, unless
 * the rated marker 666 is stored. Update raycasts mouse clicks against tagged 3D colliders: a star
 * lights the row, sets goRate and enables OK, OK opens the store page only when goRate is set, and
 * OK or Exit closes the window. isRateActive stays true from opening until half a second after
 * closing.
 */
using System.Collections;
using System.Collections.Generic;
using DordeTia;
using UnityEngine;

namespace DordeTia
{
    public class CK_RateUs : MonoBehaviour
    {
        /// <summary>
        /// Key of the launch counter. f_GetKey returns -1 while it is absent.
        /// </summary>
        [HideInInspector]
        public const string k_Rate = "RateUs";
        /// <summary>
        /// Any value here other than 666 lets f_ShowAtempt open the window.
        /// </summary>
        public const string k_RateButton = "RateButton";
        public bool m_isUseDakrPlane;
        public SpriteRenderer msr_Dark;
        public BoxCollider2D m_Block;
        /// <summary>
        /// Compared with &gt;=, so every launch from this count onward qualifies.
        /// </summary>
        public int ShowCount;
        AudioClip m_AudioClip;

        /// <summary>
        /// Appended to the market URL opened by a confirmed rating.
        /// </summary>
        public string AppPackageNAme = string.Empty;

        public TextMesh mt_Label0;
        public TextMesh mt_Label1;
        public GameObject buttonRate;

        public List<CK_RateUsLang> ml_Ratelang = new List<CK_RateUsLang>();
        public List<GameObject> ml_ListGO = new List<GameObject>();
        /// <summary>
        /// Index 0 and index 1 are disabled while the window opens, and only index 1 is enabled
        /// again once it arrives, so the list needs at least two entries.
        /// </summary>
        public List<BoxCollider> ml_buttonList = new List<BoxCollider>();

        /// <summary>
        /// Set on a scaled-down OK or Exit press so that the mouse-up branch restores the button
        /// scale.
        /// </summary>
        private          bool m_buttonRateIsPress;
        /// <summary>
        /// True only while the last chosen star's name parses above 2.
        /// </summary>
        private bool goRate;
        private GameObject button;

        private CK_Enums.Local locale;
        public CK_Enums.Local me_Locale
        {
            get { return locale; }
            set { locale = value; }
        }

        Vector3 startPos;

        /// <summary>
        /// Static, so other code can ask whether the popup is showing without holding a reference.
        /// </summary>
        public static bool isRateActive;
        /// <summary>
        /// Assigned in each Awake with no duplicate check, so the last instance to wake wins.
        /// </summary>
        public static CK_RateUs Instance = null;
        void Awake()
        {
            Instance = this;
            DontDestroyOnLoad(this);
            // Both labels draw 5 orders above this object's SpriteRenderer on its sorting layer,
            // so the text sits over the window. This requires a SpriteRenderer on the same
            // GameObject.
            mt_Label0.GetComponent<Renderer>().sortingOrder = gameObject.GetComponent<SpriteRenderer>().sortingOrder+5;
            mt_Label0.GetComponent<Renderer>().sortingLayerName = gameObject.GetComponent<SpriteRenderer>().sortingLayerName;
            mt_Label1.GetComponent<Renderer>().sortingOrder = gameObject.GetComponent<SpriteRenderer>().sortingOrder + 5;
            mt_Label1.GetComponent<Renderer>().sortingLayerName = gameObject.GetComponent<SpriteRenderer>().sortingLayerName;
            // Restored when OK is pressed without a high enough rating.
            startPos = gameObject.transform.position;
        }

        /// <summary>
        /// Each call counts as one launch. k_RateButton is set to 4545 unless it holds the 666
        /// stored by f_IsRate, so a rated game stays rated.
        /// </summary>
        public void Init(CK_Enums.Local local)
        {
            // The counter is increased before the locale is applied, so each Init call adds
            // exactly one launch.
            f_setStartRateCount();
            me_Locale = local;
            f_setLocalization();
            print(f_GetKey(k_Rate));
            if (f_GetKey(k_RateButton) != 666)
                print(f_SetKey(k_RateButton,4545));
        }

        void Update()
        {
            f_Click();
        }

        private void f_Click()
        {
            if (Input.GetMouseButtonDown(0))
            {
                // Physics.Raycast hits only 3D colliders within 50 units, so the buttons and stars
                // need 3D colliders, and a camera tagged MainCamera must exist.
                var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                RaycastHit hit;
                if (Physics.Raycast(ray, out hit, 50))
                {

                    if (hit.collider.CompareTag("Rate_Ok"))
                    {
                        button = hit.collider.gameObject;
                       

                        // Without goRate, OK only moves the window back to startPos, with no press
                        // effect and no store link.
                        if (goRate)
                        {
                            f_ButtonPressedDown(button.transform);
                            m_buttonRateIsPress = true;
                            // The market scheme asks Android to open the Google Play page for the
                            // package.
                            string url = "market://details?id=" + AppPackageNAme;
                             Application.OpenURL(url);
                        }
                        else
                        {
                            gameObject.transform.position = startPos;
                        }
                        f_CloseRateWindow();
                    }
                    if (hit.collider.CompareTag("Rate_Exit"))
                    {
                        button=hit.collider.gameObject;
                        f_ButtonPressedDown(button.transform);
                        m_buttonRateIsPress=true;
                        f_CloseRateWindow();
                    }
                    if (hit.collider.CompareTag("Rate_Star"))
                    {
                        // Star GameObject names must parse as integers, and int.Parse throws
                        // otherwise. A name is the zero-based index into ml_ListGO, so a star
                        // named "3" lights stars 0 to 3 and sets goRate.
                        f_SetActiveStar(int.Parse(hit.collider.gameObject.name));
                        if (int.Parse(hit.collider.gameObject.name) > 2)
                        {
                            goRate = true;
                        }
                        else
                        {
                            goRate = false;
                            // A low rating resets the counter to 0. With ShowCount 5, five more
                            // Init calls bring it back to 5.
                            f_SetKey(k_Rate, 0);
                        }
                        // OK becomes opaque and clickable only after a star has been chosen.
                        buttonRate.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
                        buttonRate.GetComponent<BoxCollider>().enabled = true;

                    }

                }
            }

            // button keeps the OK or Exit pressed in an earlier frame until its release.
            if (Input.GetMouseButtonUp(0) && m_buttonRateIsPress == true)
            {
                f_CloseRateWindow();
                f_ButtonPressedUp(button.transform);
                m_buttonRateIsPress = false;
            }
        }

        public void f_SetActiveStar(int index)
        {
            for (int i = 0; i < ml_ListGO.Count; i++)
            {
                // Stars up to and including index get full alpha, and the rest get half alpha.
                if (i <= index)
                {
                    ml_ListGO[i].GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
                }
                else
                {
                    ml_ListGO[i].GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.5f);
                }
            }
        }



        public void f_ShowAtempt()
        {
            print((f_GetKey(k_Rate) >= ShowCount) + "==" + (f_GetKey(k_RateButton) != 666));
            if (f_GetKey(k_Rate) >= ShowCount && f_GetKey(k_RateButton) != 666)
            {
                StartCoroutine(_SetRateWindow(true));
            }
        }

        void f_CloseRateWindow()
        {
            
            // isRateActive is cleared half a second after the close, not at once.
            Invoke("f_RateTrueInvokeble", 0.5f);
            m_Block.enabled = false;
            msr_Dark.color = new Color(1, 1, 1, 0);
            gameObject.SetActive(false);
 
        }

        void f_RateTrueInvokeble()
        {
            isRateActive = false;
        }

        public void f_ShowRateWin()
        {
            StartCoroutine(_SetRateWindow(true));
        }

        /// <summary>
        /// Passing false skips the slide but still blocks input and re-enables button 1.
        /// </summary>
        IEnumerator _SetRateWindow(bool _MglaSwich)
        {
            isRateActive = true;
            ml_buttonList[0].enabled = false;
            ml_buttonList[1].enabled = false;
            m_Block.enabled = true;
            if (_MglaSwich == true)
            {
                // MoveTowards lands exactly on its target, so the exact comparison with 0 ends the
                // loop. At 10 units per second, a start 5 units up takes about half a second. x
                // moves to 0 along the same straight line.
                while (gameObject.transform.position.y != 0)
                {
                    // Lerp by deltaTime only approaches alpha 0.5, so the dark plane may still be
                    // short of it when the loop ends.
                    msr_Dark.color = Color.Lerp(msr_Dark.color, new Color(1, 1, 1, 0.5f), Time.deltaTime);
                    gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position, new Vector3(0, 0, gameObject.transform.position.z), Time.deltaTime * 10);
                    // Yielding 0 waits one frame between steps.
                    yield return 0;
                }
            }
            ml_buttonList[1].enabled = true;
            yield break;
        }

        void f_setLocalization()
        {
            // The loop does not break, so the last matching entry wins, and with no match the
            // labels keep their current text.
            for (int i = 0; i < ml_Ratelang.Count; i++)
            {
                print(locale);
                if (ml_Ratelang[i].me_Local == locale)
                {
                    print(ml_Ratelang[i].RateUsText0);
                    mt_Label0.text = ml_Ratelang[i].RateUsText0;
                    mt_Label1.text = ml_Ratelang[i].RateUsText1;
                    m_AudioClip = ml_Ratelang[i].RateVoise;
                }
            }
        }

        public static void f_setStartRateCount()
        {
            // On first launch the key is absent, so it is set to 0 and then raised to 1 by the
            // next check.
            if (f_GetKey(k_Rate) < 0)
            {
                f_SetKey(k_Rate, 0);
            }
            if (f_GetKey(k_Rate) >= 0)
            {
                f_SetKey(k_Rate, f_GetKey(k_Rate) + 1);
            }
        }

        public static void f_IsRate()
        {
            f_SetKey(k_RateButton, 666);
        }

        public static int f_SetKey(string _key, int _value)
        {
            PlayerPrefs.SetInt(_key, _value);
            return _value;
        }
        /// <summary>
        /// -1 marks a missing key, so a stored -1 cannot be told apart from an absent one.
        /// </summary>
        public static int f_GetKey(string _key)
        {
            if (PlayerPrefs.HasKey(_key) == true)
                return PlayerPrefs.GetInt(_key);
            else return -1;
        }

        private void f_ButtonPressedDown(Transform obj)
        {
            // Shrinks each axis by 10%, so a scale of 1 becomes 0.9. f_ButtonPressedUp always sets
            // Vector3.one, whatever the scale was before.
            obj.localScale = new Vector3(obj.localScale.x - (obj.localScale.x * 10 / 100), obj.localScale.y - (obj.localScale.y * 10 / 100), obj.localScale.z - (obj.localScale.z * 10 / 100));
        }

        private void f_ButtonPressedUp(Transform obj)
        {
            obj.localScale = Vector3.one;
        }
    }

    /// <summary>
    /// Serializable, so entries of ml_Ratelang can be edited in the Inspector.
    /// </summary>
    [System.Serializable]
    public class CK_RateUsLang
    {
        public CK_Enums.Local me_Local;
        public AudioClip RateVoise;
        public string RateUsText0;
        public string RateUsText1;
    }
}
