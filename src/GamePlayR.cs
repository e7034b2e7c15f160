using UnityEngine;

/// <summary> The win and lose sounds at the end of a round; each plays only while sound is on. </summary>
public class GamePlayR : GameSoundPlayer
{
    public static GamePlayR gameSoundResPlay;
    public AudioClip win;
    public AudioClip lost;

    void Awake()
    {
        gameSoundResPlay = this;
    }

    public void PlayWin() { Play(win); }
    public void PlayLost() { Play(lost); }
}
