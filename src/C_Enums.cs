/*
 * Groups nested enums for voices, animations, goods, selectors, arrows, button types and
 * languages. C_ButtonType stores a ButtonType. Start and Update are empty.
 */
using UnityEngine;

public class C_Enums : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public enum CharVoises {iCan, HowMauch, ThanksPeppa}
	public enum Voises {GazelSay, SusiSay1_0, PeppaSay1_0, SysiSay1_1, PeppaWeareHave, SusiNoButhave, SusiYep, PeppaPay, PeppaCoins, PeppaThanks0, PeppaThanks1, peppaNext}
	
	public enum Anim {idle, peppaSpeak, GjorgeSpeak, PeppaSoHard, Move}
	
	public enum Goods {orange, apple, ball, banana, car, crown, cucumber, dinosaur, drum, horse, jokeBox, kettle, lemon, pineapple, plane, ship, spagetti, teddybear, tomato, rocket}
	
	public enum Selecor { first, second, third }
	
	public enum Arrow { left, right }

	/// <summary>
	/// eEmpty has value 0, the default for an unset field.
	/// </summary>
	public enum ButtonType { eEmpty, ePlayOne, ePlayOneTwo, eSite, eRate, ePro, eMenu, eBack, eSound, eExit}
	
	public enum Local {ENG, ISP, ITAL, GER, POL, PORT, RUS, FRA, GRES, CHI, CHE, DAU, none }
}
