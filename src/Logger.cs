/*
 * Each method passes its arguments unchanged to the GameAnalytics call of the same name, so other
 * scripts can log through one shared Logger.
 */
using GameAnalyticsSDK;
using UnityEngine;

/// <summary>
/// Hands the game's analytics events on to GameAnalytics.
/// </summary>
public class Logger : MonoBehaviour
{
    public static Logger instance;

    void Awake()
    {
        // Each Awake overwrites instance, so the last Logger to wake is the one used; before any
        // Awake runs, it is null.
        instance = this;
    }

    public void NewProgressionEvent(GAProgressionStatus status, string progression)
    {
        GameAnalytics.NewProgressionEvent(status, progression);
    }

    public void NewBusinessEvent(string currency, int amount, string itemType, string itemId, string cartType)
    {
        GameAnalytics.NewBusinessEvent(currency, amount, itemType, itemId, cartType);
    }

    public void NewDesignEvent(string eventName, float eventValue)
    {
        GameAnalytics.NewDesignEvent(eventName, eventValue);
    }
}
