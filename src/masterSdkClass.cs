/*
 * Keeps one SDK object alive across scene loads, reachable through a static field set in Awake. It
 * forwards custom analytics events and polls a web request until one answers, logging each result.
 */
using UnityEngine;
using UnityEngine.Analytics;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The SDK hub, kept across scenes: analytics events and the network watch.
/// </summary>
public class masterSdkClass : MonoBehaviour
{
    public static masterSdkClass univesalMasterObj;

    void Awake()
    {
        // Each Awake overwrites this field, so it points at the most recently woken copy.
        univesalMasterObj = this;
        DontDestroyOnLoad(gameObject);
    }

    public void SetCustomEvent(string eventName, int value)
    {
        // The single-value overload sends its number under the key "value".
        Analytics.CustomEvent(eventName, new Dictionary<string, object> { { "value", value } });
    }

    public void SetCustomEvent(string category, string action, string label, int value)
    {
        Analytics.CustomEvent(category, new Dictionary<string, object> { { "action", action }, { "label", label }, { "value", value } });
    }

    public void startChecking4ANetworkWithPossibleInternetConnection()
    {
        StartCoroutine(CheckNetwork());
    }

    // Probes again every 5s until the connection answers, logging each state.
    IEnumerator CheckNetwork()
    {
        while (true)
        {
            using WWW www = new WWW("http://google.com");
            yield return www;
            if (www.error == null)
            {
                Debug.Log("--------Connected------");
                yield break;
            }
            Debug.Log("-------NO Connection------");
            yield return new WaitForSeconds(5f);
        }
    }
}
