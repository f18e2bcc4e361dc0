/*
 * Plays background music and one-shot sounds through two AudioSources, reached elsewhere through
 * the static Am, which Start assigns. MusicOn, SoundOn and Pause gate playback, and the save code
 * reads and writes the first two.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour
{
    public static AudioManager Am;
    public bool Pause { get; set; }
    public bool MusicOn { get; set; } = true;
    public bool SoundOn { get; set; } = true;
    public AudioSource MusicPlayer;
    public AudioSource SoundPlayer;
    void Start()
    {
        Am = this;
        PlayMusic();
    }
    public void PlayMusic()
    {
        if (!MusicPlayer.isPlaying && MusicOn)
        {
            MusicPlayer.Play();
            MusicOn = true;
            Pause = false;
        }
    }

    public void StopMusic()
    {
        if (MusicPlayer != null)
        {
            // Pausing rather than stopping keeps the playback position. With MusicOn now false,
            // PlayMusic will not restart the music until MusicOn is set true again.
            MusicPlayer.Pause();
            MusicOn = false;
        }
    }
    public void PauseMusic()
    {
        if (MusicPlayer != null)
        {
            // Pause true also blocks PlaySound, and stays set until PlayMusic next actually starts
            // the player.
            MusicPlayer.Pause();
            Pause = true;
        }
    }


    public void PlaySound(string name)
    {
        if (SoundOn && !Pause)
        {
            AudioClip clip = Resources.Load<AudioClip>(name);

            SoundPlayer.clip = clip;
            SoundPlayer.PlayOneShot(clip);

        }
    }
}
