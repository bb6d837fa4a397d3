// A plain stand-in of the analytics plug-in: it logs the screen's name and sends nothing anywhere.
public class GoogleAnalytics {
	public static GoogleAnalytics Instance = new GoogleAnalytics ();

	public void LogScreen (string title) {
		UnityEngine.MonoBehaviour.print ("analytics: screen " + title);
	}
}
