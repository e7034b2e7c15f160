using UnityEngine;

/// <summary> The upgrade recommendation that the zombie map screen opens before a game. </summary>
public class UpgradeTjUI : MonoBehaviour
{
    public static UpgradeTjUI upgradeTjUIScript;
    public GameObject upgradeTjObj;

    void Awake()
    {
        upgradeTjUIScript = this;
        upgradeTjObj.SetActive(false);
    }

    public void ShowUpgradeTj(bool bShow)
    {
        upgradeTjObj.SetActive(bShow);
    }
}
