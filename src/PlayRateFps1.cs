using UnityEngine;

/// <summary> The rating prompt that the game-over screen opens. </summary>
public class PlayRateFps1 : MonoBehaviour
{
    public static PlayRateFps1 playRateScript;
    public GameObject rateObj;

    void Awake()
    {
        playRateScript = this;
        rateObj.SetActive(false);
    }

    public void ShowPlayRate()
    {
        rateObj.SetActive(true);
    }
}
