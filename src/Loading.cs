/*
 * Shows a loading overlay that saves the game state and sets LOADING. After five seconds it
 * restores the state and opens the menu. HideLoadingDeleay cancels that timeout and does the same
 * after half a second instead.
 */
using UnityEngine;

public class Loading : MonoBehaviour
{

    public static Loading loadScript;

    void Awake()
    {
        loadScript = this;
    }
	// Update is called once per frame
	void Update () {
	
	}

    private GameState preState;

    public GameObject loadObj;


    public void ShowLoading(bool bShow)
    {
        if (bShow)
        {
            preState = GameR.gameState;
            GameR.gameState = GameState.LOADING;
            loadObj.SetActive(true);
           
            // Fallback close if nothing calls HideLoadingDeleay first.
            this.Invoke("HideLoading", 5);

           

        }
        else
        {
            GameR.gameState = preState;
            loadObj.SetActive(false);
        }
    }

    public void HideLoading()
    {
        ShowLoading(false);
        Menu.menuScript.ShowMenu(true);
    }

    void HideLDeleay()
    {
        ShowLoading(false);
        Menu.menuScript.ShowMenu(true);
    }
    public void HideLoadingDeleay() {
        this.CancelInvoke("HideLoading");
        
        this.Invoke("HideLDeleay", 0.5f);
    }
}
