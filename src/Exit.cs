/*
 * Shows or hides an exit panel with an opening scale tween and dispatches its buttons by name to
 * close, rate, quit or open a store page. Start hides the panel and publishes this instance in
 * exitScript. ShowExit saves GameR.gameState before switching to EXIT, and restores it on hide.
 */
using UnityEngine;

public class Exit : MonoBehaviour
{
    public GameObject exitObj;
    private GameState preState;
    public static Exit exitScript;
    public GameObject rate;
    public GameObject exit;
    public TweenScale ts;

    private void Start()
    {
        exitObj.SetActive(false);
        exitScript = this;
    }

    private void Update()
    {
    }

    public void ShowExit(bool bShow, bool bExit)
    {
        if (bShow)
        {
            // Rewinding first makes the tween replay from its start on every open.
            ts.ResetToBeginning();
            ts.PlayForward();
            preState = GameR.gameState;
            GameR.gameState = GameState.EXIT;
            exitObj.SetActive(true);
            // When bExit is true, rate keeps its current active state; otherwise both buttons are
            // hidden.
            if (bExit)
            {
                exit.SetActive(true);
            }
            else
            {
                rate.SetActive(false);
                exit.SetActive(false);
            }
        }
        else
        {
            GameR.gameState = preState;
            exitObj.SetActive(false);
        }
    }

    public void ResponseExitBtn(string btnStr)
    {
        // Names that match no case do nothing.
        switch (btnStr)
        {
            case "Close":
                ShowExit(false, true);
                break;
            case "Rate":
                U3dCallAndroid.rateGame();
                break;
            case "Exit":
                Application.Quit();
                break;
            case "Game1":
                U3dCallAndroid.OpenDownload("com.gs.gunshoot");
                break;
            case "Game2":
                U3dCallAndroid.OpenDownload("com.deadstrike.ds");
                break;
        }
    }
}
