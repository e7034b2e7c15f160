/*
 * Menu for another game mode. Start resets player blood to 100, registers the instance and shows
 * the menu with state MENU. OnClick reads the pressed NGUI button's object name and routes to
 * StoreFps1 panels or Android calls.
 */
using UnityEngine;
using PreviewLabs;


public class MenuFps1 : MonoBehaviour
{
    public static MenuFps1 menuScript;
    public GameObject menuFps1;
    public static bool bStarted = false;

    void Start()
    {
        PlayerRManager.player.blood = 100;
        menuScript = this;
        ShowMenu();
        bStarted = true;
    }

    public void ShowAdsDelay()
    {
    }

    void Update()
    {

    }

    public void OnClick()
    {
        string name = UIButton.current.gameObject.name;
        Debug.Log(name);
        switch (name)
        {
            //开始
            case "PlayBtn":
                // Each panel case asks StoreFps1 to show its panel and then hides this menu.
                StoreFps1.storeScript.ShowLevel(false);
                menuFps1.SetActive(false);
                break;
            //商店
            case "ShopBtn":
                StoreFps1.storeScript.ShowShop();
                menuFps1.SetActive(false);
                break;
            //设置
            case "SettingBtn":
                StoreFps1.storeScript.ShowSetting();
                menuFps1.SetActive(false);
                break;
            //更多
            case "MoreBtn":
                break;
            //退出
            case "ExitBtn":
                // Invoke calls DelayOpenExitDialog by name after 1 s; the menu stays visible
                // meanwhile.
                this.Invoke("DelayOpenExitDialog", 1f);
                
                break;
            case "ShareBtn":
                U3dCallAndroid.ShareOther();
                break;
            case "RateBtn":
                U3dCallAndroid.rateGame();
                break;
        }

        // Runs after the switch, so every click plays the sound, including unmatched names.
        GameSoundResR.gameSoundRes.ButtonClick();
    }

    public void DelayOpenExitDialog()
    {
        U3dCallAndroid.OpenExitDialog();
    }

    public void ShowMenu()
    {
        GameR.gameState = GameState.MENU;
        menuFps1.SetActive(true);
    }
}
