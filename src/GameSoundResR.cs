/*
 * Menu and store sound player: Awake publishes the instance that GameR.gameSoundRes returns, and
 * each method hands one clip to the base Play, which skips it while sound is off and otherwise
 * reuses one AudioSource, so a new clip cuts off the last.
 */
using UnityEngine;

/// <summary> The menu and store sounds; each plays only while sound is on. </summary>
public class GameSoundResR : GameSoundPlayer
{
    public static GameSoundResR gameSoundRes;
    public AudioClip buttonClick;
    public AudioClip unlock_1;
    public AudioClip unlock_2;
    public AudioClip unlock_3;
    public AudioClip showpopup;
    public AudioClip equip;
    public AudioClip buyBullet;
    public AudioClip upgradesuccess;

    void Awake()
    {
        // Until this runs, GameR.gameSoundRes returns null.
        gameSoundRes = this;
    }

    public void ButtonClick() { Play(buttonClick); }
    public void Playunlock_1() { Play(unlock_1); }
    public void Playunlock_2() { Play(unlock_2); }
    public void Playunlock_3() { Play(unlock_3); }
    public void Playshowpopup() { Play(showpopup); }
    public void PlayEquip() { Play(equip); }
    public void PlayBuyBullet() { Play(buyBullet); }
    public void Playupgradesuccess() { Play(upgradesuccess); }
}
