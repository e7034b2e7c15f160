/*
 * An exit panel whose buttons share OnClick, which dispatches on the clicked button's GameObject
 * name. ShowExit saves the game state and switches to EXIT, and Close restores that state.
 */
using UnityEngine;

public class ExitFps1 : MonoBehaviour
{
    public static ExitFps1 exitScript;
    public GameObject exitFps1;
    private GameState preState;

    private void Start()
    {
        exitScript = this;
    }

    private void Update()
    {
    }

    public void OnClick()
    {
        string name = UIButton.current.gameObject.name;
        Debug.Log(name);
        switch (name)
        {
            case "Exit":
                Application.Quit();
                break;
            case "Rate":
                U3dCallAndroid.rateGame();
                break;
            case "Close":
                exitFps1.SetActive(false);
                GameR.SetGameState(preState);
                break;
        }
        // The click sound runs for every click, even for unmatched names.
        GameSoundResR.gameSoundRes.ButtonClick();
    }

    public void ShowExit()
    {
        preState = GameR.gameState;
        GameR.gameState = GameState.EXIT;
        exitFps1.SetActive(true);
    }
}
