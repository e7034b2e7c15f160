/*
 * Plays weapon sounds through one AudioSource added in Awake, and every method checks GameR.bSound
 * first. ClipSound starts a reload chain: clipout, then clipin 1 s later, clipin2 1.2 s after that
 * and clipin3 1.5 s after that. Each step is scheduled with Invoke by method name. All clips share
 * the source, so each Play replaces whatever is playing.
 */
using UnityEngine;

public class Mg3SoundController : MonoBehaviour
{
    public AudioClip Shoot;
    private AudioSource audio;
    public AudioClip clipin;
    public AudioClip clipin2;
    public AudioClip clipin3;
    public AudioClip clipout;
    public AudioClip boltpull;

    void Awake()
    {
        audio = gameObject.AddComponent("AudioSource") as AudioSource;
        audio.loop = false;
        audio.playOnAwake = false;
        audio.clip = Shoot;
        audio.volume = 1f;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ShootSound()
    {
        if (GameR.bSound)
        {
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
            // If bSound becomes false during the chain, the next step plays nothing and schedules
            // nothing, so the chain stops there.
            Invoke("ClipInSound", 1f);
        }
    }

    public void ClipInSound()
    {
        if (GameR.bSound)
        {
            audio.clip = clipin;
            audio.Play();
            Invoke("ClipInSound2", 1.2f);
        }
    }

    public void ClipInSound2()
    {
        if (GameR.bSound)
        {
            audio.clip = clipin2;
            audio.Play();
            // Renaming any chain method breaks this string-based Invoke without a compile error.
            this.Invoke("ClipInSound3", 1.5f);
        }
    }
    public void ClipInSound3()
    {
        if (GameR.bSound)
        {
            audio.clip = clipin3;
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
