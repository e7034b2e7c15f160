/*
 * Plays an M60's shot and reload sounds through one AudioSource added in Awake, each call
 * replacing the clip and restarting it. Reload is a five-step chain: clipout, clipin after 1 s,
 * clipin2 after another 1 s, then clipin3 and clipin4 at 0.5 s each, 3 s in all. Boltpull plays
 * only when called directly.
 */
using UnityEngine;

public class M60gSoundController : MonoBehaviour
{
    public AudioClip Shoot;
    private AudioSource audio;

    public AudioClip clipin;
    public AudioClip clipin2;
    public AudioClip clipin3;
    public AudioClip clipin4;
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
            // Each step schedules the next only while GameR.bSound is on, so turning sound off
            // mid-reload stops the rest of the chain.
            this.Invoke("ClipInSound", 1f);
        }
    }

    public void ClipInSound()
    {
        if (GameR.bSound)
        {
            audio.clip = clipin;
            audio.Play();
            this.Invoke("ClipInSound2", 1f);
        }
    }
    public void ClipInSound2()
    {
        if (GameR.bSound)
        {
            audio.clip = clipin2;
            audio.Play();
            this.Invoke("ClipInSound3", 0.5f);
        }
    }
    public void ClipInSound3()
    {
        if (GameR.bSound)
        {
            audio.clip = clipin3;
            audio.Play();
            this.Invoke("ClipInSound4", 0.5f);
        }
    }
    public void ClipInSound4()
    {
        if (GameR.bSound)
        {
            audio.clip = clipin4;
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
