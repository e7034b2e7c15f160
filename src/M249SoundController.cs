/*
 * Plays an M249's sounds through one AudioSource added in Awake. Every method swaps the clip and
 * plays it, cutting off the current sound, and playback is skipped while GameR.bSound is off. The
 * static spin flags are shared by every instance. ShootSound arms the spin-down, and SpinUpDown
 * handles it once per burst.
 */
using System;
using UnityEngine;

public class M249SoundController : MonoBehaviour
{
    public AudioClip Shoot;
    private AudioSource audio;

    public AudioClip clipin;
    public AudioClip clipout;
    public AudioClip boltpull;

    public AudioClip spinup;
    public AudioClip spindown;
    public static bool bSpinUp = true;
    public static bool hasSpinUp;
    public static bool bSpinDown = false;
    public static bool hasSpinDown;


    void Awake()
    {
        audio = gameObject.AddComponent("AudioSource") as AudioSource;
        audio.loop = false;
        audio.playOnAwake = false;
        audio.clip = Shoot;
        audio.volume = 1f;
    }
    void Update()
    {

    }

    /// <summary>
    /// hasSpinDown lets this run once until ShootSound clears it, and SpinDownOver resets the flags
    /// 1.669 s later. The flags change even with sound off, and the spin-down clip plays only when
    /// the current clip has one of two names.
    /// </summary>
    public void SpinUpDown()
    {
        if (!hasSpinDown)
        {
            this.Invoke("SpinDownOver", 1.669f);
            hasSpinDown = true;
            bSpinUp = true;
            if (GameR.bSound)
            {
                if ("m134-2".Equals(audio.clip.name)
                    || "m134_spinup_0".Equals(audio.clip.name))
                {
                    audio.clip = spindown;
                    audio.Play();
                }
            }
        }
        
    }

    void SpinDownOver()
    {
        bSpinDown = false;
        bSpinUp = true;
        hasSpinUp = false;
    }

    void SpinUpOver() { 
        bSpinUp = false;
        hasSpinUp = false;
    }

    public void ShootSound()
    {
        if (GameR.bSound)
        {
            bSpinDown = true;
            hasSpinDown = false;
            audio.clip = Shoot;
            audio.Play();
           
        }
    }


    public void ClipSound()
    {
        if (GameR.bSound)
        {
            audio.clip = clipout;
            audio.Play();
     
            // Reload plays clipout now and clipin 1.6 s later; clipin is scheduled only while
            // sound is on.
            this.Invoke("ClipInSound", 1.6f);
        }
    }

    public void ClipInSound()
    {
        if (GameR.bSound)
        {
            audio.clip = clipin;
            audio.Play();
        }
    }

    public void BoltpullSound()
    {
        if (GameR.bSound)
        {
            audio.clip = boltpull;
            audio.Play();
        }
    }
}
