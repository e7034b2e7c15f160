using UnityEngine;

/// <summary> Info panel of the picked hostage-rescue level, opened by StoreFps1's PlayBtn. </summary>
public class LevelInfoFps1 : MonoBehaviour
{
    public static LevelInfoFps1 levelInfoFps1;
    public GameObject levelInfoObj;
    public UILabel level;

    void Awake()
    {
        levelInfoFps1 = this;
        levelInfoObj.SetActive(false);
    }

    public void ShowLevelInfo(bool bShow)
    {
        level.text = "L" + HostageRescueModeManager.curSelectLevel;
        levelInfoObj.SetActive(bShow);
    }
}
