// Stand-in for the Google Analytics plug-in: a component the scene holds; each hit is printed.
using UnityEngine;

public sealed class GoogleAnalyticsV4 : MonoBehaviour
{
    public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value) =>
        Debug.Log("[Analytics] event " + eventCategory + " / " + eventAction + " / " + eventLabel + " / " + value);

    public void LogScreen(string title) => Debug.Log("[Analytics] screen " + title);
}
