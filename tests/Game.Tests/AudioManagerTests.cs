/*
 * Checks the AudioManager component on a fresh object for each test. The constructor gives it two
 * AudioSource components as music and sound players and steps one frame so that Start runs. The
 * tests then drive play, pause and stop, and read back the players' state. Dispose destroys the
 * object so that no component carries over into the next test.
 */
using System;
using UnityEngine;
using Xunit;

public class AudioManagerTests : IDisposable
{
    readonly GameObject obj = new GameObject("Audio");
    readonly AudioManager audio;

    public AudioManagerTests()
    {
        audio = obj.AddComponent<AudioManager>();
        // Both players are set before the first frame, since the first test expects Start to have
        // set MusicPlayer playing.
        audio.MusicPlayer = obj.AddComponent<AudioSource>();
        audio.SoundPlayer = obj.AddComponent<AudioSource>();
        // Start runs on the first frame.
        Host.Step(0.02f);
    }

    public void Dispose()
    {
        UnityEngine.Object.Destroy(obj);
    }

    [Fact]
    public void StartPlaysTheMusicAndSoundsPlayFromResources()
    {
        Assert.Same(audio, AudioManager.Am);
        Assert.True(audio.MusicPlayer.isPlaying);

        audio.PlaySound("Sound/dianji");
        Assert.Equal("dianji", audio.SoundPlayer.clip.name);
    }

    [Fact]
    public void PausedMusicMutesSoundsUntilPlayedAgain()
    {
        audio.PauseMusic();
        Assert.False(audio.MusicPlayer.isPlaying);
        audio.PlaySound("Sound/shouqian");
        // A sound asked for while the music is paused is not played, so SoundPlayer still has no
        // clip.
        Assert.Null(audio.SoundPlayer.clip);

        audio.PlayMusic();
        Assert.True(audio.MusicPlayer.isPlaying);
        audio.PlaySound("Sound/shouqian");
        Assert.Equal("shouqian", audio.SoundPlayer.clip.name);

        // With SoundOn false the request is ignored, so the clip from the last sound played stays.
        audio.SoundOn = false;
        audio.PlaySound("Sound/shengji");
        Assert.Equal("shouqian", audio.SoundPlayer.clip.name);
    }

    [Fact]
    public void StoppedMusicStaysOff()
    {
        audio.StopMusic();
        Assert.False(audio.MusicOn);
        audio.PlayMusic();
        Assert.False(audio.MusicPlayer.isPlaying);
    }
}
