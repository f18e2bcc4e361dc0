/*
 * These tests check that GameManager's data reload turns a JSON save in PlayerPrefs into the
 * player, audio and map state. The constructor builds an AudioManager with two AudioSources and a
 * GameManager, steps one frame so Start runs, and then loads GameDatabase from M_Database. Each
 * test writes a save under SaveKey, or leaves it absent, before calling M_DataRt.Init. Dispose
 * deletes the key, clears the timers and destroys both objects, so the next test starts with no
 * save.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class SaveLoadTests : IDisposable
{
    const string SaveKey = "chuanchuan_save";
    readonly GameObject audioObj = new GameObject("Audio");
    readonly GameObject gameObj = new GameObject("GameManager");
    readonly AudioManager audio;

    public SaveLoadTests()
    {
        audio = audioObj.AddComponent<AudioManager>();
        audio.MusicPlayer = audioObj.AddComponent<AudioSource>();
        audio.SoundPlayer = audioObj.AddComponent<AudioSource>();
        // Start adds the managers and stops at the scene's transSDK field; AudioManager starts the music.
        gameObj.AddComponent<GameManager>();
        // One step is needed, because the managers used below exist only once Start has run.
        Host.Step(0.02f);
        GameDatabase.Init(GameManager.M_Database);
    }

    public void Dispose()
    {
        PlayerPrefs.DeleteKey(SaveKey);
        TimerManager.UnRegister();
        UnityEngine.Object.Destroy(gameObj);
        UnityEngine.Object.Destroy(audioObj);
    }

    [Fact]
    public void SavedGameRestoresPlayerOfflineRewardMapAndMusicOff()
    {
        var map = new RecordMapLevel { protoId = "schoolGate", waiterLevel = 2, chefLevel = 1, adLevel = 1, tableNumUnlocked = 3 };
        map.dishLevelKey.AddRange(new[] { "dish1", "dish2" });
        map.dishLevelValue.AddRange(new[] { 3, 1 });
        var record = new RecordPlayer
        {
            roleLevel = 3, roleExp = 40, moneyAmount = 500, totalMoney = 900, diamondAmount = 7,
            lastExitTime = Util_Normal.GetTimeStamp() - 150, incomePerMinu = 30, musicOn = false, soundOn = true,
        };
        record.mapList.Add(map);
        // The save must be in PlayerPrefs before Init, which reads it.
        PlayerPrefs.SetString(SaveKey, JsonUtility.ToJson(record));

        GameManager.M_DataRt.Init();

        DataRt_Player player = GameManager.M_DataRt.PlayerData;
        Assert.Equal((3, 40L, 500L, 900L, 7L), (player.Level, player.Exp, player.MoneyAmount, player.TotalMoney, player.DiamondAmount));
        // Two whole minutes at 30 a minute.
        Assert.Equal(60, player.OfflineReawrd);
        Assert.False(audio.MusicOn);
        Assert.False(audio.MusicPlayer.isPlaying);

        // MakeAMapLevelRt returns an id that MapLevelLib resolves to the restored map.
        MapLevelRt rt = MapLevelLib.GetRtById(GameManager.M_SnackBar.MakeAMapLevelRt());
        Assert.Equal((2, 1, 1, 3), (rt.WaiterLevel, rt.ChefLevel, rt.AdLevel, rt.TableNumUnlocked));
        // DishLevel holds five dishes: the two saved levels, then zeros.
        Assert.Equal(new[] { 3, 1, 0, 0, 0 }, rt.DishLevel.Values);
        Assert.Contains(rt, player.mapList);
    }

    [Fact]
    public void NoSaveStartsWithTheConfiguredMoneyAtLevelOne()
    {
        GameManager.M_DataRt.Init();

        DataRt_Player player = GameManager.M_DataRt.PlayerData;
        // With no save, money is 200, the level is 1 and there is no offline reward.
        Assert.Equal((200L, 1, 0L), (player.MoneyAmount, player.Level, player.OfflineReawrd));
        // The music is playing, since no save turned it off.
        Assert.True(audio.MusicPlayer.isPlaying);
        // Only the first dish starts at level 1.
        Assert.Equal(new[] { 1, 0, 0, 0, 0 }, MapLevelLib.GetRtById(GameManager.M_SnackBar.MakeAMapLevelRt()).DishLevel.Values);
    }
}
