/*
 * Shows a recommendation popup that compares the stronger of the player's two equipped guns with
 * one suggested offer: a single weapon, one of two libao panels or the bag panel.
 * ShowRecommend(false) picks the offer through GetRecommendId and fills the panels. After a
 * completed purchase it is called with true to mark the offer bought instead. The chosen id lives
 * in the static recommendid, which OnBuyClick reads to start either an in-app purchase or a
 * gift-pack screen. Ids 0-7 are weapon indexes, 8 and 9 are tied to weapons 3 and 5, and -5 means
 * no weapon qualified.
 */
using UnityEngine;

public class Recommended : MonoBehaviour
{
    /// <summary>
    /// Set by ShowRecommend(false) and kept until the next fresh recommendation, so purchases and
    /// the bought state refer to the same offer.
    /// </summary>
    public static int recommendid;
    public static Recommended instance;
    public GameObject Bagpanel;
    public GameObject Recommend;
    public UILabel bagPrice;
    public UISlider[] sliders = new UISlider[4];
    public Store store;
    public UILabel frate;
    public UILabel capacity;
    public UIButton libao1button;
    public GameObject libao1;
    public UIButton libao2button;
    public GameObject libao2;
    public UILabel newcapacity;
    public UILabel newforce;
    public UILabel newfrate;
    public UILabel newreload;
    public UISlider[] newsliders = new UISlider[4];
    public UISprite newselectedWp;
    public UILabel newwpname;
    public UISprite selectedWp;
    public UIButton wpbutton;
    public UISprite UIInbag;
    public UIButton bagbutton;
    public UILabel wpname;
    public UILabel wpPrice;
    public GameObject wppanel;
    public GameObject weapon;
    public UILabel force;
    public UILabel reload;

    private void Start()
    {
        // The first instance to start becomes the shared one; later instances leave it unchanged.
        if (instance == null)
        {
            instance = this;
        }
        Recommend.SetActive(false);
    }

    public void ShowRecommend(bool back)
    {
        Recommend.SetActive(true);
        bagbutton.isEnabled = true;
        wpbutton.isEnabled = true;
        libao1button.isEnabled = true;
        libao2button.isEnabled = true;
        if (store != null)
        {
            int strongerGun;
            var curSelectedMainGun = PlayerRManager.player.getCurSelectedMainGun();
            var curSelectedSubGun = PlayerRManager.player.getCurSelectedSubGun();
            // Strictly greater fire keeps the main gun; a tie goes to the sub gun.
            if (WeaponManagerR.wpFire[curSelectedMainGun] > WeaponManagerR.wpFire[curSelectedSubGun])
            {
                strongerGun = curSelectedMainGun;
            }
            else
            {
                strongerGun = curSelectedSubGun;
            }
            var weaponR = GameR.weaponManager.GetWeapon(strongerGun);
            selectedWp.spriteName = weaponR.name_1;
            force.text = string.Empty + weaponR.attackPower;
            frate.text = string.Empty + weaponR.FRATES;
            reload.text = string.Empty + weaponR.RELOAD + "S";
            capacity.text = string.Empty + weaponR.bulletsPerClip;
            wpname.text = string.Empty + weaponR.name;
            store.SetinfoSlider(weaponR, sliders);
            if (!back)
            {
                // The in-level guide switches to the recommend guide only while the "isguideover"
                // preference is still 0, its default.
                if (PlayerPrefs.GetInt("isguideover", 0) == 0)
                {
                    store.guideinlevel.SetActive(false);
                    store.guideinrecommend.SetActive(true);
                }
                Bagpanel.SetActive(false);
                wppanel.SetActive(true);
                weapon.SetActive(true);
                libao1.SetActive(false);
                libao2.SetActive(false);
                recommendid = GetRecommendId(strongerGun);
                WeaponR gun;
                // Overrides the computed id: when gun 0 is the stronger weapon and weapon 2 is not
                // yet active, weapon 2 is offered with its own price text.
                if (strongerGun == 0 && !GameR.weaponManager.GetWeapon(2).active)
                {
                    gun = GameR.weaponManager.GetWeapon(2);
                    recommendid = 2;
                    newselectedWp.spriteName = gun.name_1;
                    newwpname.text = string.Empty + gun.name;
                    wpPrice.text = "$0.99";
                    SetWpmessage(gun);
                    store.SetinfoSlider(gun, newsliders);
                }
                else if (recommendid == -5)
                {
                    Bagpanel.SetActive(true);
                    wppanel.SetActive(false);
                    UIInbag.spriteName = GameR.weaponManager.GetWeapon(7).name_1;
                    bagPrice.text = string.Empty + GameR.Instance.GetCharStr("Buy");

                }
                else if (recommendid < 8)
                {
                    // Covers ids 0-7 other than the special cases above. Id 3 gets the "$2.99"
                    // text and every other id gets "$10.99".
                    gun = GameR.weaponManager.GetWeapon(recommendid);
                    newselectedWp.spriteName = gun.name_1;
                    newwpname.text = string.Empty + gun.name;
                    if (recommendid == 3)
                    {
                        wpPrice.text = "$2.99";
                    }
                    else
                    {
                        wpPrice.text = "$10.99";
                    }
                    SetWpmessage(gun);
                    store.SetinfoSlider(gun, newsliders);
                }
                else if (recommendid == 8)
                {
                    // Id 8 shows the libao2 panel in place of the single weapon, with weapon 3's
                    // stats. Id 9 below does the same with libao1 and weapon 5.
                    gun = GameR.weaponManager.GetWeapon(3);
                    libao2.SetActive(true);
                    weapon.SetActive(false);
                    SetWpmessage(gun);
                    store.SetinfoSlider(gun, newsliders);
                }
                else if (recommendid == 9)
                {
                    gun = GameR.weaponManager.GetWeapon(5);
                    libao1.SetActive(true);
                    weapon.SetActive(false);
                    SetWpmessage(gun);
                    store.SetinfoSlider(gun, newsliders);
                }
            }
            else if (wppanel.activeInHierarchy)
            {
                // Back path after a purchase. If the weapon panel is showing, its buttons are
                // disabled and the price reads the localized "bought"; otherwise only the bag
                // button is disabled.
                wpbutton.isEnabled = false;
                wpPrice.text = string.Empty + GameR.Instance.GetCharStr("bought");
                libao1button.isEnabled = false;
                libao2button.isEnabled = false;
            }
            else
            {
                bagbutton.isEnabled = false;
            }
        }
    }

    public int GetRecommendId(int curid)
    {
        var id = -5;
        // A coin flip sets the scan direction: -1 returns the lowest qualifying index and -2 the
        // highest. With candidates 3 and 6, -1 yields 3 and -2 yields 6. Both loops read ten
        // entries of CanRecommend and wpFire.
        var random = GetRandom();
        if (random == -1)
        {
            for (var i = 0; i < 10; i++)
            {
                if (WeaponManagerR.CanRecommend[i] == 1 && !CheckIsHave(i) &&
                    WeaponManagerR.wpFire[i] > WeaponManagerR.wpFire[curid])
                {
                    id = i;
                    break;
                }
            }
        }
        else
        {
            for (var j = 9; j >= 0; j--)
            {
                if (WeaponManagerR.CanRecommend[j] == 1 && !CheckIsHave(j) &&
                    WeaponManagerR.wpFire[j] > WeaponManagerR.wpFire[curid])
                {
                    id = j;
                    break;
                }
            }
        }
        // Ids 3 and 8 both test ownership of weapon 3 in CheckIsHave, as 5 and 9 do for weapon 5,
        // so another coin flip picks either offer of the pair.
        if (id == 3 || id == 8)
        {
            if (GetRandom() == -1)
            {
                id = 8;
            }
            else
            {
                id = 3;
            }
        }
        if (id == 5 || id == 9)
        {
            if (GetRandom() == -1)
            {
                id = 5;
            }
            else
            {
                id = 9;
            }
        }
        return id;
    }

    public bool CheckIsHave(int id)
    {
        if (id < 8)
        {
            return GameR.weaponManager.GetWeapon(id).active;
        }
        if (id == 8)
        {
            return GameR.weaponManager.GetWeapon(3).active;
        }
        if (id == 9)
        {
            return GameR.weaponManager.GetWeapon(5).active;
        }
        // Any id above 9 counts as not owned.
        return false;
    }

    public int GetRandom()
    {
        // Integer Range excludes its maximum, so this returns -2 or -1 with equal chance; callers
        // only test for -1.
        return UnityEngine.Random.Range(-2, 0);
    }

    public void SetWpmessage(WeaponR weaponR)
    {
        newforce.text = string.Empty + weaponR.attackPower;
        newfrate.text = string.Empty + weaponR.FRATES;
        newreload.text = string.Empty + weaponR.RELOAD + "S";
        newcapacity.text = string.Empty + weaponR.bulletsPerClip;
    }

    public void OnCloseClick()
    {
        Recommend.SetActive(false);
        Recommend.GetComponent<TweenScale>().ResetToBeginning();
        // Rewinds and re-enables the scale tween so it plays from the start the next time the
        // popup opens.
        Recommend.GetComponent<TweenScale>().enabled = true;
    }

    public void OnPlayClick()
    {
        if (store != null)
        {
            Recommend.SetActive(false);
            if (store.guide.activeInHierarchy)
            {
                store.guide.SetActive(false);
            }
            store.PLayGame();
        }
    }

    public void OnBuyClick()
    {
        if (recommendid < 8 && recommendid > -1)
        {
            var weaponR = GameR.weaponManager.GetWeapon(recommendid);
            if (weaponR.PurchaseId >= 0)
            {
                LoadData.Instance.ShowLoadData();
                // The success callback unlocks and equips the weapon, redraws the popup in its
                // bought state and refreshes the store. Both callbacks hide the loading overlay
                // shown just before.
                PaymentTool.PurchaseProduct(weaponR.PurchaseId, "pos3", delegate
                {
                    weaponR.setActive(true, false);
                    GameR.weaponManager.EquipeGun(recommendid);
                    ShowRecommend(true);
                    store.UpdateStore();
                    LoadData.Instance.HideLoadData();
                }, delegate { LoadData.Instance.HideLoadData(); });
            }
        }
        else if (recommendid == -5)
        {
            // Ids -5, 8 and 9 open gift packs AwardType02, 01 and 03 respectively, each tagged
            // with position "pos3" like the weapon purchase.
            BuyBigGiftPacks.position = "pos3";
            BuyBigGiftPacks.instance.ShowAward(BuyBigGiftPacks.AwardType.AwardType02);
        }
        else if (recommendid == 8)
        {
            BuyBigGiftPacks.position = "pos3";
            BuyBigGiftPacks.instance.ShowAward(BuyBigGiftPacks.AwardType.AwardType01);
        }
        else if (recommendid == 9)
        {
            BuyBigGiftPacks.position = "pos3";
            BuyBigGiftPacks.instance.ShowAward(BuyBigGiftPacks.AwardType.AwardType03);
        }
    }
}
