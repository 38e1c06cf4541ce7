/*
 * Sends named analytics events through a single shared `AnalyticsTracker`. Each public method
 * overwrites the tracker's `eventName` with a fixed label and then fires it, so every event
 * carries the label set just before it.
 */
using UnityEngine;
using UnityEngine.Analytics;

public class AnalyticsREB : MonoBehaviour
{
    public AnalyticsTracker analyticsTracker;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    #region VOZES
    public void Foguinho()
    {
        analyticsTracker.eventName = "Foguinho";
        analyticsTracker.TriggerEvent();
    }
    public void PH()
    {
        analyticsTracker.eventName = "PH";
        analyticsTracker.TriggerEvent();
    }
    public void RG()
    {
        analyticsTracker.eventName = "RG";
        analyticsTracker.TriggerEvent();
    }
    public void Marronzinho()
    {
        analyticsTracker.eventName = "Marronzinho";
        analyticsTracker.TriggerEvent();
    }
    public void Maicon()
    {
        analyticsTracker.eventName = "Maicon";
        analyticsTracker.TriggerEvent();
    }
    #endregion
    public void PriradexGames()
    {
        analyticsTracker.eventName = "Priradex Games";
        analyticsTracker.TriggerEvent();
    }
}
