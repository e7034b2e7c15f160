/*
 * Sums drag movement across this widget and, on release, asks the gift bag view to switch to this
 * bag when the horizontal movement outweighs the vertical one and exceeds its min_x. A click on
 * ids 4, 5 or 9 shows the matching big-pack award. The drag totals are static, so all instances
 * share them.
 */
using UnityEngine;

public class ShowGiftBag : MonoBehaviour {

    public int id = 0;
    static private float x = 0;
    static private float y = 0;

    void Start()
    {
        UIEventListener.Get(gameObject).onDragEnd = ondragEnd;
        UIEventListener.Get(gameObject).onClick = onclick;
        UIEventListener.Get(gameObject).onDrag = ondrag1;
        UIEventListener.Get(gameObject).onDragStart = ondragStart;
    }

    public void ondrag1(GameObject go, Vector2 ve)
    {
         x += ve.x;
         y += ve.y;
    }

    public void ondragStart(GameObject go)
    {
        x = 0;
        y = 0;
    }

    public void ondragEnd(GameObject go)
    {

        // settime receives 0 on every drag end, whether or not a switch follows.
        GiftBagInMap.instance.settime(0);
        // For example, totals of x = -120 and y = 30 compare as 120 against 30, so a switch
        // happens only if min_x is below 120.
        if (abs(x) > abs(y))
        {
            if (abs(x) > GiftBagInMap.instance.min_x)
            {
                GiftBagInMap.instance.ShowAndHide(id);
            }
        }
    }

    public float abs(float num)
    {
        if (num < 0)
            return -num;
        return num;
    }

    public void onclick(GameObject go)
    {
        if (id == 4)
        {
            BuyBigGiftPacks.instance.ShowAward(BuyBigGiftPacks.AwardType.AwardType01);
        }
        else if (id == 5)
        {
            BuyBigGiftPacks.instance.ShowAward(BuyBigGiftPacks.AwardType.AwardType02);
        }
        else if (id == 9)
        {
            BuyBigGiftPacks.instance.ShowAward(BuyBigGiftPacks.AwardType.AwardType03);
        }
    }
    
}
