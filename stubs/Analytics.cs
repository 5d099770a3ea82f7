// Stand-in for the Google Analytics plugin; no network is here. It logs what it would send.
using UnityEngine;

public class AndroidGoogleAnalytics
{
	public static AndroidGoogleAnalytics Instance { get; } = new AndroidGoogleAnalytics();

	public void StartTracking() => Debug.Log("Analytics: tracking started");

	public void SendEvent(string category, string action, string label) => Debug.Log("Analytics: " + category + ", " + action + ", " + label);
}
