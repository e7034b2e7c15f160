using UnityEngine;

/// <summary>
/// The map screen's gift bags: one shows at a time. A swipe wider than min_x (ShowGiftBag) or
/// 5 s without a drag moves on to the next bag.
/// </summary>
public class GiftBagInMap : MonoBehaviour
{
    public static GiftBagInMap instance;
    public float min_x = 50f;
    public ShowGiftBag[] bags = new ShowGiftBag[3];
    private int cur;
    private float time;

    void Awake()
    {
        instance = this;
        Show(0);
    }

    void Update()
    {
        time += Time.deltaTime;
        if (time > 5f)
        {
            ShowAndHide(bags[cur].id);
        }
    }

    public void settime(int t)
    {
        time = t;
    }

    /// <summary> Hides the bag with this ShowGiftBag id and shows the one after it. </summary>
    public void ShowAndHide(int id)
    {
        settime(0);
        for (int i = 0; i < bags.Length; i++)
        {
            if (bags[i].id == id)
            {
                Show((i + 1) % bags.Length);
                return;
            }
        }
    }

    private void Show(int index)
    {
        cur = index;
        for (int i = 0; i < bags.Length; i++)
        {
            bags[i].gameObject.SetActive(i == index);
        }
    }
}
