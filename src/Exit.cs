using System.Collections.Generic;
using UnityEngine;

public class Exit : MonoBehaviour
{
    public GameObject exitObj;
    /// <summary>
    /// Holds the state from before the dialog opened, so hiding it can restore play.
    /// </summary>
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
            // Rewind first so each showing replays the scale tween from its start, not from where
            // it last stopped.
            ts.ResetToBeginning();
            ts.PlayForward();
            // Save the current state before it is overwritten with EXIT.
            preState = GameR.gameState;
            GameR.gameState = GameState.EXIT;
            exitObj.SetActive(true);
            if (bExit)
            {
                exit.SetActive(true);
            }
            else
            {
                // Without the exit flag both parts are hidden; with it, rate keeps whatever
                // visibility it had.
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

    /// <summary>
    /// Null or unknown names do nothing. Close hides through ShowExit so the saved state comes
    /// back.
    /// </summary>
    public void ResponseExitBtn(string btnStr)
    {
        if (btnStr != null)
        {
            int num;

            Dictionary<string, int> dictionary = new Dictionary<string, int>
            {
                {"Close", 0},
                {"Rate", 1},
                {"Exit", 2},
                {"Game1", 3},
                {"Game2", 4}
            };

            if (dictionary.TryGetValue(btnStr, out num))
            {
                switch (num)
                {
                    case 0:
                        ShowExit(false, true);
                        break;
                    case 1:
                        U3dCallAndroid.rateGame();
                        break;
                    case 2:
                        Application.Quit();
                        break;
                    case 3:
                        U3dCallAndroid.OpenDownload("com.gs.gunshoot");
                        break;
                    case 4:
                        U3dCallAndroid.OpenDownload("com.deadstrike.ds");
                        break;
                }
            }
        }
    }
}
