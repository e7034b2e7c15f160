using UnityEngine;

/// <summary> Info panel of the zombie level just picked in LevelUI. </summary>
public class LevelInfoUI : MonoBehaviour
{
    public static LevelInfoUI levelInfoUIScript;
    public GameObject levelInfoObj;
    public UILabel level;

    void Awake()
    {
        levelInfoUIScript = this;
        levelInfoObj.SetActive(false);
    }

    public void ShowLevelInfo()
    {
        level.text = "L" + ZombieQModeManager.curSelectLevel;
        levelInfoObj.SetActive(true);
    }
}
