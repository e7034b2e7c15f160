using UnityEngine;

/// <summary> HUD sounds of the play scene; each plays only while sound is on. </summary>
public class GameSoundResPlayR : MonoBehaviour
{
    public static GameSoundResPlayR gameSoundResPlayR;
    public AudioClip drinkMedkit;
    public AudioClip switchShot;
    private AudioSource audio;

    void Awake()
    {
        gameSoundResPlayR = this;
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

    public void DrinkMedkitSound() { Play(drinkMedkit); }
    public void SwitchShotSound() { Play(switchShot); }
}
