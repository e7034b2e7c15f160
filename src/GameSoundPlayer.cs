using UnityEngine;

/// <summary> The game's sound players: each clip plays on the player's own AudioSource only while sound is on. </summary>
public class GameSoundPlayer : MonoBehaviour
{
    private AudioSource audio;

    protected void Play(AudioClip clip)
    {
        if (GameR.bSound)
        {
            if (audio == null)
            {
                audio = gameObject.AddComponent("AudioSource") as AudioSource;
            }
            audio.clip = clip;
            audio.Play();
        }
    }
}
