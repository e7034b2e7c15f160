// Stand-in for the Adunion ad/billing SDK and the iOS store (outside code): billing always answers "not paid"; a rewarded video reports "watched".
using System;
using System.Collections;
using UnityEngine;

public class Adunion4Unity
{
	public static readonly Adunion4Unity Instance = new Adunion4Unity();
	static MonoBehaviour runner;

	// The SDK answers after the call returns (PaymentTool registers its callbacks after Pay).
	static void NextFrame(Action action)
	{
		if (runner == null)
		{
			GameObject go = new GameObject("Adunion4Unity");
			UnityEngine.Object.DontDestroyOnLoad(go);
			runner = go.AddComponent<AdunionRunner>();
		}
		runner.StartCoroutine(Later(action));
	}

	static IEnumerator Later(Action action)
	{
		yield return null;
		action();
	}

	public void Pay(int payId, string position)
	{
		Debug.Log("Adunion4Unity.Pay " + payId + " " + position + ": not paid");
		NextFrame(AdPayCallback.Instance.PayFailed);
	}

	public void ShowVideo(Action onWatched)
	{
		Debug.Log("Adunion4Unity.ShowVideo: watched");
		NextFrame(onWatched);
	}

	public void ShowInterstitial()
	{
		Debug.Log("Adunion4Unity.ShowInterstitial");
	}
}

public class AdunionRunner : MonoBehaviour { }

public class AdPayCallback
{
	public static readonly AdPayCallback Instance = new AdPayCallback();
	Action success, fail;

	public void SetCallback(Action success, Action fail) { this.success = success; this.fail = fail; }

	// The only answer the billing stand-in gives: the failure callback, once.
	public void PayFailed()
	{
		Action f = fail;
		success = fail = null;
		if (f != null) f();
	}
}

public class IOSPaymentManager
{
	public static readonly IOSPaymentManager instance = new IOSPaymentManager();
	public string[] productIdentifiers = new string[16];

	public void purchaseProduct(string productIdentifier, Action<string, string, int> success, Action<string> fail)
	{
		fail("not paid");
	}
}
