/*
 * Plays an M4's shot and reload sounds through one AudioSource added in Awake, each call replacing
 * the clip and restarting it. Reload chains clipout, then clipin after 0.25 s, then boltpull 0.6 s
 * later.
 */
using UnityEngine;

public class M4SoundController : MonoBehaviour
{
    public AudioClip Shoot;
    private AudioSource audio;

    public AudioClip clipin;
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
            // Each step schedules the next only while sound is on, so turning sound off mid-reload
            // ends the chain.
            this.Invoke("ClipInSound", 0.25f);
        }
    }

    public void ClipInSound()
    {
        if (GameR.bSound)
        {
            audio.clip = clipin;
            audio.Play();
            this.Invoke("BoltpullSound", 0.6f);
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
