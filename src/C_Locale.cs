/*
 * Drives the language picker. f_Start maps each of the 12 locale values to a flag-strip height and
 * snaps the strip to C_MainMenu.me_Locale, whose index it copies into LangCount. Arrow clicks step
 * LangCount and start c_Up, which slides the strip to the new height with both ml_Button colliders
 * disabled. Only then does it write the new locale back to C_MainMenu.me_Locale. f_GetLang maps
 * the device language to a locale.
 */
using UnityEngine;
using System.Collections.Generic;

public class C_Locale : MonoBehaviour {

    public List<BoxCollider> ml_Button = new List<BoxCollider>();

    public Transform ms_lang;

    public Dictionary<C_Enums.Local, float> md_FlagPos = new Dictionary<C_Enums.Local, float>();

    /// <summary>
    /// Stays -1 until f_Start runs; at -1 both arrow checks fail, so clicks are ignored.
    /// </summary>
    private int LangCount = -1;


	public void f_Start()
	{
        for (int i = 0; i < 12; i++)
        {
            // Example: locale 3 sits at y = -5.4. The cast expects the enum to cover values 0–11.
            md_FlagPos.Add((C_Enums.Local)i, i * -1.8f);
        }

        f_SetLangFlag();

        LangCount = (int)C_MainMenu.me_Locale;
    }

    void Update()
    {
        f_Click();
    }

    void f_Click()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Ray touch = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
          
            if (Physics.Raycast(touch,out hit, 50f))
            {
                // The bounds keep LangCount within 0–11, matching the 12 heights; the step happens
                // before the coroutine starts.
                if (hit.collider.CompareTag("arrowUp") && LangCount>=1)
                {
                    print(LangCount);
                    StartCoroutine(c_Up(LangCount-=1));
                }
                if (hit.collider.CompareTag("arrowDown") && LangCount >= 0 && LangCount<11)
                {
                    StartCoroutine(c_Up(LangCount += 1));
					
                }
            }
        }
    }

    /// <summary>
    /// Only Portuguese, Spanish, French, and Russian, Ukrainian or Belarusian map away from ENG;
    /// every other language, listed or not, gets ENG.
    /// </summary>
    public static C_Enums.Local f_GetLang()
    {
		print(Application.systemLanguage);

        if (Application.systemLanguage == SystemLanguage.English)  return C_Enums.Local.ENG;
        if (Application.systemLanguage == SystemLanguage.Indonesian)    return C_Enums.Local.ENG;
        if (Application.systemLanguage == SystemLanguage.Portuguese)    return C_Enums.Local.PORT;
        if (Application.systemLanguage == SystemLanguage.Russian)          return C_Enums.Local.RUS;
        if (Application.systemLanguage == SystemLanguage.Ukrainian)     return C_Enums.Local.RUS;
        if (Application.systemLanguage == SystemLanguage.Belarusian)      return C_Enums.Local.RUS;
        if (Application.systemLanguage == SystemLanguage.Spanish)       return C_Enums.Local.ISP;
        if (Application.systemLanguage == SystemLanguage.Japanese)      return C_Enums.Local.ENG;
        if (Application.systemLanguage == SystemLanguage.Korean) return C_Enums.Local.ENG;
        if (Application.systemLanguage == SystemLanguage.French) return C_Enums.Local.FRA;
        if (Application.systemLanguage == SystemLanguage.Italian) return C_Enums.Local.ENG;
        if (Application.systemLanguage == SystemLanguage.German) return C_Enums.Local.ENG;

        return C_Enums.Local.ENG;
    }

    void f_SetLangFlag()
    {
        // Snaps without animation, taking the world z of ms_lang as its local z.
        ms_lang.localPosition = new Vector3(0, md_FlagPos[C_MainMenu.me_Locale], ms_lang.position.z);
    }
    System.Collections.IEnumerator c_Up(int i)
    {
        print("starCur");
        Vector3 tmp = new Vector3(ms_lang.localPosition.x, md_FlagPos[ (C_Enums.Local)i], ms_lang.localPosition.z);

        ml_Button[0].enabled = false;
        ml_Button[1].enabled = false;

        // Ends on exact equality of y, which works because MoveTowards lands on the target once it
        // is within one step. At 5 units/s, one 1.8 step takes about 0.36 s.
        while (ms_lang.localPosition.y != md_FlagPos[(C_Enums.Local)i])
        {
            ms_lang.localPosition = Vector3.MoveTowards(ms_lang.localPosition, tmp, Time.deltaTime * 5);
            yield return null;
        }
        C_MainMenu.me_Locale = (C_Enums.Local)i;
        ml_Button[0].enabled = true;
        ml_Button[1].enabled = true;
    }

}
