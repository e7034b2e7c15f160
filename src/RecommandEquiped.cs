/*
 * Drives a panel that shows one recommended weapon beside the player's equipped main gun, sub gun
 * and five prop slots, and routes its buttons to the weapon and equipment screens of AESWComm.
 * Opening goes through ShowRecommandEquiped, which sets the game state and then fills the
 * recommended weapon before the equipped view. RERet and a successful coin unlock repeat that same
 * pair of refreshes. The index found by ShowRecommandGun is kept in rWpIndex and reused by the
 * unlock button. Weapon icons are resized from their atlas pixel sizes with scale factors measured
 * once in Awake.
 */
using System;
using UnityEngine;

public class RecommandEquiped : MonoBehaviour
{
    /// <summary>
    /// Static handle to the most recently awakened instance, assigned in Awake.
    /// </summary>
    public static RecommandEquiped recommandEquipedScript;
    public GameObject recommandEquipedObj;
    public UISprite recommandGun;
    public UILabel recommandGunName;
    public UILabel recommandGunPrice;
    public UISprite mainGun;
    public UISprite subGun;
    /// <summary>
    /// Five prop slots read by ShowEquiped in a fixed order: medical, decoy, grenades, gloves,
    /// armor. Each slot needs children named "no", "Num" and "prop".
    /// </summary>
    public Transform[] props;
    /// <summary>
    /// Stays -1 until ShowRecommandGun runs; after that it holds the index that call returned,
    /// which the unlock button buys and equips.
    /// </summary>
    private int rWpIndex = -1;
    /// <summary>
    /// Display size per atlas pixel, measured in Awake and applied to every weapon icon in
    /// ShowEquiped.
    /// </summary>
    private float wpScaleX;
    private float wpScaleY;

    private void Awake()
    {
        recommandEquipedScript = this;
        recommandEquipedObj.SetActive(false);
        // Measured from mainGun's size in the scene before ShowEquiped resizes it. For example, a
        // 200-wide widget and a 100-pixel reference sprite give 2, so an 80-pixel sprite later
        // shows 160 wide.
        wpScaleX = mainGun.localSize.x/mainGun.atlas.GetSprite("ak47_gold").width;
        wpScaleY = mainGun.localSize.y/mainGun.atlas.GetSprite("ak47_gold").height;
    }

    private void Update()
    {
    }

    public void ShowRecommandEquiped(bool bShow)
    {
        if (bShow)
        {
            GameR.SetGameState(GameState.RECOMMANDEQUIPED);
            recommandEquipedObj.SetActive(true);
            // Must come before ShowEquiped, which sizes recommandGun from the sprite name set
            // here.
            ShowRecommandGun();
            ShowEquiped();
        }
        else
        {
            recommandEquipedObj.SetActive(false);
        }
    }

    public void RecommandEquipedResponse()
    {
        // Name of the pressed button, stored by BtnClick. Each navigation branch hides this panel
        // before opening another screen.
        var btnName = BtnClick.btnname;
        if (btnName.Equals("BackBottom"))
        {
            recommandEquipedObj.SetActive(false);
            AESWComm.aeswComm.ShowAESWComm(true);
        }
        else if (btnName.StartsWith("Add"))
        {
            var name = UIButton.current.transform.parent.name;
            // Parent objects are named "Item" plus a digit, so "Item3" parses to 3 (grenades). The
            // numbering follows the props order in ShowEquiped, a number outside 1-5 does nothing,
            // and a non-numeric name makes int.Parse throw.
            switch (int.Parse(name.Replace("Item", string.Empty)))
            {
                case 1:
                    recommandEquipedObj.SetActive(false);
                    AESWComm.aeswComm.ShowEquip(PropsClassify.Medical);
                    break;

                case 2:
                    recommandEquipedObj.SetActive(false);
                    AESWComm.aeswComm.ShowEquip(PropsClassify.Decoy);
                    break;

                case 3:
                    recommandEquipedObj.SetActive(false);
                    AESWComm.aeswComm.ShowEquip(PropsClassify.Grenade);
                    break;

                case 4:
                    recommandEquipedObj.SetActive(false);
                    AESWComm.aeswComm.ShowEquip(PropsClassify.Gloves);
                    break;

                case 5:
                    recommandEquipedObj.SetActive(false);
                    AESWComm.aeswComm.ShowEquip(PropsClassify.Armor);
                    break;
            }
        }
        else if (btnName.Equals("Replace1"))
        {
            recommandEquipedObj.SetActive(false);
            AESWComm.aeswComm.ShowWeapon(QWPType.MAINGUN);
        }
        else if (btnName.Equals("Replace2"))
        {
            recommandEquipedObj.SetActive(false);
            AESWComm.aeswComm.ShowWeapon(QWPType.SUBGUN);
        }
        else if (btnName.Equals("UnlockGold"))
        {
            WeaponR wr = GameR.weaponManager.GetWeapon(rWpIndex);
            var payItemName = GameR.weaponManager.getPayItemName((GUNS) rWpIndex);
            // The coin unlock applies only when the weapon has no pay item name and Shop.Buy with
            // its price returns a positive value; otherwise nothing changes.
            if (payItemName == null && Shop.Buy(1, wr.price) > 0)
            {
                // After the unlock, the weapon is equipped and both views are rebuilt, which may
                // select a different recommendation.
                wr.setActive(true, false);
                GameR.weaponManager.EquipeGun(rWpIndex);
                ShowRecommandGun();
                ShowEquiped();
            }
        }
    }

    public void RERet()
    {
        ShowRecommandGun();
        ShowEquiped();
    }

    public void ShowRecommandGun()
    {
        rWpIndex = WeaponRecommend.getRecommendWeaponIndex();
        if (rWpIndex != -1)
        {
            recommandGun.transform.parent.gameObject.SetActive(true);
            var recommandWp = GameR.weaponManager.GetWeapon(rWpIndex);
            recommandGun.spriteName = recommandWp.spriteName;
            recommandGunName.text = recommandWp.name;
            var coin = recommandGunPrice.transform.FindChild("coin");
            // The coin icon and price text appear only for weapons without a pay item name.
            // Otherwise the coin is hidden and the price label keeps whatever text it last had.
            if (GameR.weaponManager.getPayItemName((GUNS) rWpIndex) != null)
            {
                coin.gameObject.SetActive(false);
            }
            else
            {
                recommandGunPrice.text = string.Empty + recommandWp.price;
                coin.gameObject.SetActive(true);
            }
        }
        else
        {
            // Hidden until a later call finds a recommendation and shows it again.
            recommandGun.transform.parent.gameObject.SetActive(false);
        }
    }


    public void ShowEquiped()
    {
        mainGun.spriteName = GameR.weaponManager.GetWeapon(PlayerRManager.player.curSelectedMainGun).spriteName;
        subGun.spriteName = GameR.weaponManager.GetWeapon(PlayerRManager.player.curSelectedSubGun).spriteName;
        // Each of the five slots below follows the same rule. A positive count shows the count
        // label and the prop sprite and hides the "no" marker; zero or less shows only the marker.
        var noMarker = props[0].FindChild("no");
        var label = props[0].FindChild("Num").GetComponent<UILabel>();
        var sprite = props[0].FindChild("prop").GetComponent<UISprite>();
        var medical = GameR.propManager.getMedical();
        if (medical.count > 0)
        {
            noMarker.gameObject.SetActive(false);
            label.gameObject.SetActive(true);
            label.text = string.Empty + medical.count;
            sprite.gameObject.SetActive(true);
            sprite.spriteName = medical.spriteName;
        }
        else
        {
            noMarker.gameObject.SetActive(true);
            label.gameObject.SetActive(false);
            sprite.gameObject.SetActive(false);
        }
        noMarker = props[1].FindChild("no");
        label = props[1].FindChild("Num").GetComponent<UILabel>();
        sprite = props[1].FindChild("prop").GetComponent<UISprite>();
        var decoy = GameR.propManager.getDecoy();
        if (decoy.count > 0)
        {
            noMarker.gameObject.SetActive(false);
            label.gameObject.SetActive(true);
            label.text = string.Empty + decoy.count;
            sprite.gameObject.SetActive(true);
            sprite.spriteName = decoy.spriteName;
        }
        else
        {
            noMarker.gameObject.SetActive(true);
            label.gameObject.SetActive(false);
            sprite.gameObject.SetActive(false);
        }
        noMarker = props[2].FindChild("no");
        label = props[2].FindChild("Num").GetComponent<UILabel>();
        sprite = props[2].FindChild("prop").GetComponent<UISprite>();
        var curSelectedGrenades = GameR.propManager.getCurSelectedGrenades();
        if (curSelectedGrenades.count > 0)
        {
            noMarker.gameObject.SetActive(false);
            label.gameObject.SetActive(true);
            label.text = string.Empty + curSelectedGrenades.count;
            sprite.gameObject.SetActive(true);
            sprite.spriteName = curSelectedGrenades.spriteName;
        }
        else
        {
            noMarker.gameObject.SetActive(true);
            label.gameObject.SetActive(false);
            sprite.gameObject.SetActive(false);
        }
        noMarker = props[3].FindChild("no");
        label = props[3].FindChild("Num").GetComponent<UILabel>();
        sprite = props[3].FindChild("prop").GetComponent<UISprite>();
        var curSelectedGloves = GameR.propManager.getCurSelectedGloves();
        if (curSelectedGloves.count > 0)
        {
            noMarker.gameObject.SetActive(false);
            label.gameObject.SetActive(true);
            label.text = string.Empty + curSelectedGloves.count;
            sprite.gameObject.SetActive(true);
            sprite.spriteName = curSelectedGloves.spriteName;
        }
        else
        {
            noMarker.gameObject.SetActive(true);
            label.gameObject.SetActive(false);
            sprite.gameObject.SetActive(false);
        }
        noMarker = props[4].FindChild("no");
        label = props[4].FindChild("Num").GetComponent<UILabel>();
        sprite = props[4].FindChild("prop").GetComponent<UISprite>();
        var curSelectedArmor = GameR.propManager.getCurSelectedArmor();
        if (curSelectedArmor.count > 0)
        {
            noMarker.gameObject.SetActive(false);
            label.gameObject.SetActive(true);
            label.text = string.Empty + curSelectedArmor.count;
            sprite.gameObject.SetActive(true);
            sprite.spriteName = curSelectedArmor.spriteName;
        }
        else
        {
            noMarker.gameObject.SetActive(true);
            label.gameObject.SetActive(false);
            sprite.gameObject.SetActive(false);
        }
        // Sizes come from each sprite's own atlas pixels, so icons of different shapes keep their
        // proportions at one common scale. Casting truncates: wpScaleX 1.5 times a 101-pixel
        // sprite gives 151.5, stored as 151.
        mainGun.width =
            (int)
            (wpScaleX*mainGun.atlas.GetSprite(mainGun.spriteName).width);
        mainGun.height =
            (int)
            (wpScaleY*mainGun.atlas.GetSprite(mainGun.spriteName).height);
        subGun.width =
            (int)
            (wpScaleX*subGun.atlas.GetSprite(subGun.spriteName).width);
        subGun.height =
            (int)
            (wpScaleY*subGun.atlas.GetSprite(subGun.spriteName).height);
        Debug.Log(recommandGun.spriteName + rWpIndex);
        // Uses whatever sprite name recommandGun currently holds, so ShowRecommandGun must have
        // run first.
        recommandGun.width =
            (int)
            (wpScaleX*recommandGun.atlas.GetSprite(recommandGun.spriteName).width);
        recommandGun.height =
            (int)
            (wpScaleY*recommandGun.atlas.GetSprite(recommandGun.spriteName).height);
    }

}
