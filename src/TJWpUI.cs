using UnityEngine;

/// <summary> The HUD's recommended-weapon panel: the sprite and name of one weapon. </summary>
public class TJWpUI : MonoBehaviour
{
    public static TJWpUI tJWpUIScript;
    public GameObject tjWpObj;
    public UISprite wpSprite;
    public UILabel wpName;

    void Awake()
    {
        tJWpUIScript = this;
        tjWpObj.SetActive(false);
    }

    public void ShowRecommandWp(int index)
    {
        WeaponR weapon = GameR.weaponManager.GetWeapon(index);
        wpSprite.spriteName = weapon.spriteName;
        wpName.text = weapon.getName();
        tjWpObj.SetActive(true);
    }
}
