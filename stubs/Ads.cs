// Plain stand-ins for the ad and analytics plug-ins: requests are counted and logged; no ad is shown
// and nothing is sent.
using UnityEngine;

public static class AdManager {
	public static int requests;
	public static void showAd() {
		requests++;
		Debug.Log("ad requested");
	}
}

// A scene component; the scene's one instance is reachable while it lives.
public class GoogleAnalytics : MonoBehaviour {
	public static GoogleAnalytics instance;
	void Awake() { instance = this; }
	public void LogScreen(string title) { Debug.Log("screen: " + title); }
}
