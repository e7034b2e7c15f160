using UnityEngine;

/// <summary> The new player's gift panel that the HUD's NewGift button opens. </summary>
public class NewPGiftUI : MonoBehaviour
{
    public static NewPGiftUI newpGiftUIScript;
    public GameObject newpGiftObj;

    void Awake()
    {
        newpGiftUIScript = this;
        newpGiftObj.SetActive(false);
    }

    public void ShowNewPGiftUI(bool bShow)
    {
        newpGiftObj.SetActive(bShow);
    }
}
