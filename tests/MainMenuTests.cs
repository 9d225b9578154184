/*
 * Tests the main menu scene against a simulated host. BuildMenu wires C_MainMenu to an audio
 * source and two clips, and wires C_Locale to a flags transform and two arrow colliders. Button
 * adds tagged objects that carry a C_ButtonType. Each test calls Engine.Step(0) after building, so
 * the components start before any input. Input comes from Host.Press, Release, Tap and Key, and
 * time from Host.Run. The tests assert on transforms, on what Application recorded (opened URLs,
 * quit flag, loaded level) and on the static C_MainMenu.me_Locale.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class MainMenuTests
{
	/// <summary>
	/// Taps at these points hit the up and down arrow colliders that BuildMenu places here.
	/// </summary>
	static readonly Vector3 k_Up = new Vector3(6, 2, 0), k_Down = new Vector3(6, -2, 0);
	/// <summary>
	/// Both fields are set by BuildMenu; a second BuildMenu in the same test replaces them.
	/// </summary>
	C_MainMenu m_Menu;
	C_Locale m_Locale;

	/// <summary>The main menu scene: the menu script with its audio source and the language picker.</summary>
	void BuildMenu(SystemLanguage language)
	{
		Host.Reset();
		// Set before Engine.Step(0), because the locale is read when the components start: Russian
		// here gives RUS after the first step.
		Application.systemLanguage = language;
		GameObject menu = Host.Make("menu");
		AudioSource audio = menu.AddComponent<AudioSource>();
		m_Menu = Host.Add<C_MainMenu>(menu, m => { m.mas_Audio = audio; m.butclick = Host.Clip("click"); m.butPlay = Host.Clip("play"); });
		Transform flags = Host.Make("flags").transform;
		List<BoxCollider> arrows = new List<BoxCollider>
		{
			Host.Make("up", "arrowUp", k_Up).AddComponent<BoxCollider>(),
			Host.Make("down", "arrowDown", k_Down).AddComponent<BoxCollider>()
		};
		// ml_Button keeps the order up then down, and the tests index it as 0 for up and 1 for
		// down.
		m_Locale = Host.Add<C_Locale>(Host.Make("locale"), l => { l.ms_lang = flags; l.ml_Button = arrows; });
	}

	/// <summary>
	/// The tag defaults to "button"; TapsThatMustDoNothing passes "Untagged" to check that untagged
	/// buttons ignore input.
	/// </summary>
	static GameObject Button(C_Enums.ButtonType type, Vector3 position, string tag = "button")
	{
		GameObject go = Host.Make(type.ToString(), tag, position);
		go.AddComponent<BoxCollider>();
		Host.Add<C_ButtonType>(go, b => b.me_ButtonType = type);
		return go;
	}

	[Fact]
	public void ButtonsScaleOnPressAndActOnRelease()
	{
		BuildMenu(SystemLanguage.English);
		GameObject rate = Button(C_Enums.ButtonType.eRate, new Vector3(-4, 0, 0));
		Button(C_Enums.ButtonType.eExit, new Vector3(-2, 0, 0));
		GameObject play = Button(C_Enums.ButtonType.ePlayOne, new Vector3(0, 0, 0));
		Engine.Step(0);

		Host.Press(rate.transform.position);
		// Pressing scales to 0.9 and releasing restores 1. The rate action runs on release, so
		// exactly one URL is recorded.
		Assert.Equal(0.9f, rate.transform.localScale.x);
		Host.Release(rate.transform.position);
		Assert.Equal(1f, rate.transform.localScale.x);
		Assert.Equal("market://details?id=com.talvelin.peppaminigamesfree", Assert.Single(Application.openedURLs));

		// Tapped by position, since the exit object is not kept in a variable.
		Host.Tap(new Vector3(-2, 0, 0));
		Assert.True(Application.quitRequested);

		Host.Tap(play.transform.position);
		Assert.Equal(2, Application.loadedLevel);
		// A destroyed GameObject converts to false, so this shows the level load removed the play
		// button.
		Assert.False(play);
	}

	[Fact]
	public void EscapeQuits()
	{
		BuildMenu(SystemLanguage.English);
		Host.Key(KeyCode.Escape);
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void VoicesOfTheSystemLanguagePlayEverySevenSeconds()
	{
		BuildMenu(SystemLanguage.Russian);
		Engine.Step(0);
		Assert.Equal(C_Enums.Local.RUS, C_MainMenu.me_Locale);
		// At 6.9 s nothing has played, at 7.1 s one voice has played and at 14.1 s two have, which
		// is a seven-second period.
		Host.Run(6.9f);
		Assert.Empty(m_Menu.mas_Audio.oneShots);
		Host.Run(0.2f);
		Assert.Equal("voice_RUS", Assert.Single(m_Menu.mas_Audio.oneShots).name);
		Host.Run(7f);
		Assert.Equal(2, m_Menu.mas_Audio.oneShots.Count);
	}

	[Fact]
	public void PickerSlidesTheFlagsThenSetsTheLocale()
	{
		BuildMenu(SystemLanguage.English);
		Engine.Step(0);
		// Both arrows are disabled while the flags slide, and the locale still reads ENG until the
		// slide ends.
		Host.Tap(k_Down);
		Assert.False(m_Locale.ml_Button[0].enabled);
		Assert.False(m_Locale.ml_Button[1].enabled);
		Assert.Equal(C_Enums.Local.ENG, C_MainMenu.me_Locale);
		Host.Run(0.5f);
		// One step down moves the flags by -1.8 on y and advances the locale from ENG to ISP; the
		// arrows come back on after the slide.
		Assert.Equal(-1.8f, m_Locale.ms_lang.localPosition.y);
		Assert.Equal(C_Enums.Local.ISP, C_MainMenu.me_Locale);
		Assert.True(m_Locale.ml_Button[0].enabled);

		// Up reverses the step: y returns to 0 and the locale to ENG.
		Host.Tap(k_Up);
		Host.Run(0.5f);
		Assert.Equal(0f, m_Locale.ms_lang.localPosition.y);
		Assert.Equal(C_Enums.Local.ENG, C_MainMenu.me_Locale);
	}

	[Fact]
	public void TapsThatMustDoNothing()
	{
		BuildMenu(SystemLanguage.English);
		// The collider is hit, but without the "button" tag it neither scales nor loads a level.
		GameObject other = Button(C_Enums.ButtonType.ePlayOne, new Vector3(0, 0, 0), "Untagged");
		Engine.Step(0);
		Host.Press(other.transform.position);
		Assert.Equal(1f, other.transform.localScale.x);
		Host.Release(other.transform.position);
		Assert.Equal(0, Application.loadedLevel);

		// The picker at its first language: up does nothing.
		Host.Tap(k_Up);
		Host.Run(0.5f);
		Assert.Equal(0f, m_Locale.ms_lang.localPosition.y);
		Assert.True(m_Locale.ml_Button[0].enabled);

		// French is 7; four steps down reach the last language, 11, and down then does nothing.
		BuildMenu(SystemLanguage.French);
		Engine.Step(0);
		// Each Host.Run(1f) outlasts the 0.5 s slide, so every tap lands on an idle picker; the
		// fifth tap comes at the last language and is ignored.
		for (int i = 0; i < 5; i++)
		{
			Host.Tap(k_Down);
			Host.Run(1f);
		}
		Assert.Equal((C_Enums.Local)11, C_MainMenu.me_Locale);
		// Compared to four decimals, since the position builds up by repeated float steps: 11 *
		// -1.8 = -19.8.
		Assert.Equal(11 * -1.8f, m_Locale.ms_lang.localPosition.y, 4);
	}

	[Fact]
	public void FadeOutZoomsHidesAndLoadsLevelTwo()
	{
		Host.Reset();
		List<SpriteRenderer> buttons = new List<SpriteRenderer>();
		for (int i = 0; i < 3; i++)
		{
			GameObject b = Host.Make("b" + i);
			b.AddComponent<BoxCollider>();
			buttons.Add(b.AddComponent<SpriteRenderer>());
		}
		SpriteRenderer window = Host.Make("window").AddComponent<SpriteRenderer>();
		// The window starts transparent, so the later alpha > 0 check shows that it faded in.
		window.color = new Color(1, 1, 1, 0);
		GameObject button = Host.Make("button"), title = Host.Make("title");
		C_ButtonOff off = Host.Add<C_ButtonOff>(Host.Make("off"), o =>
		{
			o.ml_ButtonsMenu = buttons;
			o.ms_Button = button;
			o.ms_AppName = title;
			o.ms_SceneWindow = window;
			o.ms_House = Host.Make("house").AddComponent<SpriteRenderer>();
		});
		Engine.Step(0);

		// Only the first button's collider is switched off at once; the third stays enabled.
		off.f_ButtonOff();
		Assert.False(buttons[0].GetComponent<BoxCollider>().enabled);
		Assert.True(buttons[2].GetComponent<BoxCollider>().enabled);
		// By 6.5 s the camera has zoomed to 0.44, the buttons have faded and the button and title
		// are hidden. The level loads only between 8.0 s and 8.7 s.
		Host.Run(6.5f);
		Assert.Equal(0.44f, Camera.main.orthographicSize);
		Assert.Equal(0f, buttons[1].color.a);
		Assert.False(button.activeSelf);
		Assert.False(title.activeSelf);
		Assert.True(window.color.a > 0);
		Host.Run(1.5f);
		Assert.Equal(0, Application.loadedLevel);
		Host.Run(0.7f);
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void PressShrinksAndRestoresItsOwnTaggedObject()
	{
		Host.Reset();
		AudioClip sound = Host.Clip("press");
		GameObject go = Host.Make("press", "button");
		go.AddComponent<BoxCollider>();
		AudioSource audio = go.AddComponent<AudioSource>();
		Host.Add<C_Press>(go, p => p.aud = sound);
		// A scale of (2, 2, 1) shows that the press multiplies x and y by 0.9, giving 1.8, and
		// sets z to 0. ToString is used to compare rounded vectors instead of raw floats.
		go.transform.localScale = new Vector3(2, 2, 1);
		GameObject other = Host.Make("other", "button", new Vector3(4, 0, 0));
		other.AddComponent<BoxCollider>();
		AudioSource otherAudio = other.AddComponent<AudioSource>();
		Host.Add<C_Press>(other, p => p.aud = sound);
		Engine.Step(0);

		// A press at the origin hits only go; other sits at x = 4, outside its reach.
		Host.Press(Vector3.zero);
		Assert.Equal(new Vector3(1.8f, 1.8f, 0).ToString(), go.transform.localScale.ToString());
		Assert.Equal(sound, Assert.Single(audio.oneShots));
		// Another button with the same tag is left as it is.
		Assert.Equal(Vector3.one, other.transform.localScale);
		Assert.Empty(otherAudio.oneShots);
		Host.Release(Vector3.zero);
		// Release restores the earlier scale, including z = 1.
		Assert.Equal(new Vector3(2, 2, 1).ToString(), go.transform.localScale.ToString());
	}
}
