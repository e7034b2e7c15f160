using UnityEngine;

/// <summary> HUD sounds of the play scene; each plays only while sound is on. </summary>
public class GameSoundResPlayR : GameSoundPlayer
{
    public static GameSoundResPlayR gameSoundResPlayR;
    public AudioClip drinkMedkit;
    public AudioClip switchShot;

    void Awake()
    {
        gameSoundResPlayR = this;
    }

    public void DrinkMedkitSound() { Play(drinkMedkit); }
    public void SwitchShotSound() { Play(switchShot); }
}
