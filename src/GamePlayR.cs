using UnityEngine;

/// <summary> The win and lose sounds at the end of a round; each plays only while sound is on. </summary>
public class GamePlayR : MonoBehaviour
{
    public static GamePlayR gameSoundResPlay;
    public AudioClip win;
    public AudioClip lost;
    private AudioSource audio;

    void Awake()
    {
        gameSoundResPlay = this;
        audio = gameObject.AddComponent("AudioSource") as AudioSource;
    }

    private void Play(AudioClip clip)
    {
        if (GameR.bSound)
        {
            audio.clip = clip;
            audio.Play();
        }
    }

    public void PlayWin() { Play(win); }
    public void PlayLost() { Play(lost); }
}
