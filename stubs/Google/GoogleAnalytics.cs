// Stand-in for the Google Analytics plug-in: records the screens the game logs, sends nothing.
using System.Collections.Generic;

public class GoogleAnalytics
{
	public static GoogleAnalytics Instance = new GoogleAnalytics();

	public List<string> screens = new List<string>();

	public void LogScreen(string title)
	{
		screens.Add(title);
	}
}
