/*
 * Routes a purchase request by runtime platform. iOS goes through the iOS payment manager using
 * its product list. The Windows editor and Android debug builds report success at once. Other
 * Android builds hand the request to the Android pay call and register the callbacks to be fired
 * later. Any other platform does nothing and calls neither callback.
 */
using UnityEngine;

/// <summary> 付费工具类 </summary>
public sealed class PaymentTool
{
    /// <summary>
    /// 购买商品
    /// </summary>
    /// <param name="payId"></param>
    /// <param name="position"></param>
    /// <param name="sucessCallback"></param>
    /// <param name="failCallback"></param>
    public static void PurchaseProduct(int payId, string position, System.Action sucessCallback, System.Action failCallback = null)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {//ios
            // payId indexes productIdentifiers, so it must lie inside that list's range.
            IOSPaymentManager.instance.purchaseProduct(IOSPaymentManager.instance.productIdentifiers[payId],
                delegate(string productIdentifiter, string re, int quantity)
                {
                    if (sucessCallback != null) sucessCallback();
                    PreviewLabs.PlayerPrefs.SetBool("IsPrice", true);
                }, delegate(string error)
                {
                    if (failCallback != null) failCallback();
                });
        }
        else if (Application.platform == RuntimePlatform.WindowsEditor)
        {//editor
            if (sucessCallback != null) sucessCallback();
        }
        else if (Application.platform == RuntimePlatform.Android)
        {//Android
            if (GameR.Instance.isAndroidDebug)
            {//debug
                if (sucessCallback != null) sucessCallback();
            }
            else
            {
                // The Android pay call receives payId plus one, so payId 0 is sent as 1. The
                // result arrives later through the callbacks stored on the next line.
                Adunion4Unity.Instance.Pay(payId + 1, position);
                AdPayCallback.Instance.SetCallback(sucessCallback, failCallback);
            }
        }
    }

}
