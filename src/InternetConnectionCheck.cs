/*
 * Checks network reachability once at startup. Start launches a coroutine that requests a fixed
 * web address and passes the result to a callback, which writes a connected or not-connected line
 * to the log.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Networking;
using System;
public class InternetConnectionCheck : MonoBehaviour
{
	public void Start()
	{
		Debug.Log("--------calling StartCoroutine------");
		StartCoroutine(CheckInternetConnection((isConnected) => {
			if (isConnected)
			{

				Debug.Log("--------Connected------");
			}
			else
			{
				Debug.Log("-------NO Connection------");
			}
		
		}));
		
	}

	void Update()
	{

	}

	IEnumerator CheckInternetConnection(Action<bool> action)
	{
		using WWW www = new WWW("http://google.com");
		yield return www;
		// The callback receives false when the finished request carries any error text, and true
		// otherwise.
		if (www.error != null)
		{
			action(false);
		}
		else
		{
			action(true);
		}
	}
	private void PingStart()
    {
    }
    static void LogConnectionResult(bool isConnected)
    {
        if (isConnected)
        {
            Debug.Log("--------Connected------");
        }
        else
        {
            Debug.Log("-------NO Connection------");
        }
    }
}
