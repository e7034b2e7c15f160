using UnityEngine;

/// <summary>
/// The big gift pack offers. Callers set position (the statistics position of the offer) and
/// open a pack with ShowAward; Close hides it again.
/// </summary>
public class BuyBigGiftPacks : MonoBehaviour
{
    public enum AwardType { AwardType01, AwardType02, AwardType03 }

    public static BuyBigGiftPacks instance;
    public static string position = string.Empty;
    /// <summary> One offer panel per AwardType. </summary>
    public GameObject[] awards = new GameObject[3];

    void Awake()
    {
        instance = this;
        Close();
    }

    public void ShowAward(AwardType type)
    {
        Show((int)type);
    }

    public void Close()
    {
        Show(-1);
    }

    private void Show(int index)
    {
        for (int i = 0; i < awards.Length; i++)
        {
            awards[i].SetActive(i == index);
        }
    }
}
