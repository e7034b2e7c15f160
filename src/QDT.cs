using UnityEngine;

/// <summary>
/// In-game overlays: the round-start shade, the round-end shade, the revive message and the
/// coins of a kill.
/// </summary>
public class QDT : MonoBehaviour
{
    public static QDT qdt;
    public GameObject shadyStart;
    public GameObject shadyEnd;
    public GameObject reviveMsg;
    public UILabel coins;

    void Awake()
    {
        qdt = this;
        ShowResult(false, false);
        HideReviveMsg();
        HideCoins();
    }

    /// <summary> Shows or hides the start and the end shade; the result panel hides both. </summary>
    public void ShowResult(bool bStart, bool bEnd)
    {
        shadyStart.SetActive(bStart);
        shadyEnd.SetActive(bEnd);
    }

    /// <summary> The start shade shows for 2 s when a round starts. </summary>
    public void showShadyStart()
    {
        ShowResult(true, false);
        CancelInvoke("hideShadyStart");
        Invoke("hideShadyStart", 2f);
    }

    public void hideShadyStart()
    {
        shadyStart.SetActive(false);
    }

    /// <summary> The end shade stays until the result panel shows. </summary>
    public void showShadyEnd()
    {
        ShowResult(false, true);
    }

    public void showReviveMsg()
    {
        reviveMsg.SetActive(true);
        CancelInvoke("HideReviveMsg");
        Invoke("HideReviveMsg", 2f);
    }

    void HideReviveMsg()
    {
        reviveMsg.SetActive(false);
    }

    /// <summary> Shows "+num" for 1 s. </summary>
    public void ShowCoins(int num)
    {
        coins.text = "+" + num;
        coins.gameObject.SetActive(true);
        CancelInvoke("HideCoins");
        Invoke("HideCoins", 1f);
    }

    void HideCoins()
    {
        coins.gameObject.SetActive(false);
    }
}
