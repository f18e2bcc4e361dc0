/*
 * Keeps the player's live progress and currencies in DataRt_Player and persists them as JSON under
 * one PlayerPrefs key through GameManager_DataRt. Init builds defaults and calls load, which
 * overwrites them from any save, computes an offline reward from the saved exit time and income
 * rate, and applies the music settings. Each experience, money or diamond add, and each successful
 * cost, calls save.
 */
using System;
using System.Text;
using UnityEngine;


public class DataRt_Player
{
    public System.Collections.Generic.List<MapLevelRt> mapList = new System.Collections.Generic.List<MapLevelRt>();
    private int roleLevel;
    public long TotalMoney { get; set; }

    public long OfflineReawrd { get; set; }
    public int Level { get { return roleLevel; } set { roleLevel = value; } }
    private long roleExp;
    public long Exp { get { return roleExp; } set { roleExp = value; } }
    private long moneyAmount;
    public long MoneyAmount { get { return moneyAmount; } set { moneyAmount = value; } }
    private long diamondAmount;

    public long DiamondAmount { get { return diamondAmount; } set { diamondAmount = value; } }

    public void SetPlayerLevel(int level)
    {
        roleLevel = level;
    }

    public void AddExp(int addExp)
    {
        roleExp = roleExp + addExp;
        GameManager.M_DataRt.save();
    }
    public void AddMoney(int addMoney)
    {
        moneyAmount += addMoney;
        // Costs lower only MoneyAmount, so TotalMoney accumulates everything added while
        // MoneyAmount is the spendable balance.
        TotalMoney += addMoney;
        GameManager.M_DataRt.save();
        GameManager.M_UI.MainUI.RefreshAll();
        
    }
    public void AddDiamond(int addDiamond)
    {
        diamondAmount += addDiamond;
        GameManager.M_DataRt.save();
    }
    public void AddMap(MapLevelRt newMap)
    {
        if (!this.mapList.Contains(newMap))
        {
            this .mapList.Add(newMap);
        }
    }
    /// <summary>
    /// Each Cost method subtracts only when the balance covers the amount. For example, with 100
    /// money, CostMoney(120) returns false, changes nothing and skips saving, while CostMoney(100)
    /// leaves 0 and saves.
    /// </summary>
    public bool CostExp(long exp)
    {
        if (roleExp >= exp)
        {
            roleExp -= exp;
            GameManager.M_DataRt.save();
            return true;
        }
        else
        {
            return false;
        }
    }

    public bool CostMoney(long costNumber)
    {
        if (moneyAmount >= costNumber)
        {
            moneyAmount -= costNumber;
            GameManager.M_DataRt.save();
            return true;
        }
        else
        {
            return false;
        }
    }

    public bool CostDiamond(long costNumber)
    {
        if (diamondAmount >= costNumber)
        {
            diamondAmount -= costNumber;
            GameManager.M_DataRt.save();
            return true;
        }
        else
        {
            return false;
        }
    }
}


public class GameManager_DataRt : MonoBehaviour
{
    private DataRt_Player playerData; public DataRt_Player PlayerData { get { return playerData; } }
    // Save
    private const string key = "chuanchuan_save";

    public RecordPlayer player;
    void Start()
    {


    }
    /// <summary>
    /// Defaults are set before load, so a first run with no save starts at level 1 with the
    /// configured initial money.
    /// </summary>
    public void Init()
    {
        playerData = new DataRt_Player();
        playerData.MoneyAmount = RoleLib.Conf.initialize.Money;
        playerData.Level = 1;
        load();
    }
    /// <summary>
    /// Relies on AudioManager.Am already being assigned, since both branches below use it.
    /// </summary>
    public void load()
    {
        if (PlayerPrefs.HasKey(key))
        {

            var jsonStr = PlayerPrefs.GetString(key);
            Debug.Log("load data ::" + jsonStr);
            player = JsonUtility.FromJson<RecordPlayer>(jsonStr);
            playerData.Level = player.roleLevel;
            playerData.Exp = player.roleExp;
            playerData.MoneyAmount = player.moneyAmount;
            playerData.TotalMoney = player.totalMoney;
            playerData.DiamondAmount = player.diamondAmount;
            AudioManager.Am.MusicOn = player.musicOn;
            AudioManager.Am.SoundOn = player.soundOn;
            //offlieReward
            var incomePerMinu = player.incomePerMinu;
            var lastExitTime = player.lastExitTime;
            var gapTime = Util_Normal.GetTimeStamp() - lastExitTime;
            // gapTime / 60 is integer division of longs. For example, a gap of 150 with
            // incomePerMinu 30 gives 2 × 30 = 60, while a negative gap yields no reward.
            var minus = gapTime / 60;
            var reward = minus * incomePerMinu;
            playerData.OfflineReawrd = reward > 0 ? reward : 0;
            Debug.Log("offline reward::" + reward);
            if (GameManager.M_DataRt.PlayerData.OfflineReawrd > 0)
            {
                // The popup is shown later by a callback registered with TimerManager, which
                // GameManager.Update ticks every frame.
                TimerManager.Register(4, (p) =>
                {
                    GameManager.M_UI.OfflineUI.refresh();
                    GameManager.M_UI.OfflineUI.gameObject.SetActive(true);
                });
            }

        }
        // load music

        if (AudioManager.Am.MusicOn)
        {
            // This block runs with or without a save. Without one, MusicOn keeps its default of
            // true and music plays.
            AudioManager.Am.PlayMusic();
        }
        else
        {
            AudioManager.Am.StopMusic();
        }
    }

    /// <summary>
    /// Rebuilds a full RecordPlayer snapshot on each call and overwrites the stored JSON. It needs
    /// M_UI.MainUI and AudioManager.Am to exist.
    /// </summary>
    public void save()
    {
        RecordPlayer recordPlayer = new RecordPlayer();
        recordPlayer.roleLevel = playerData.Level;
        recordPlayer.roleExp = playerData.Exp;
        recordPlayer.moneyAmount = playerData.MoneyAmount;
        recordPlayer.totalMoney = playerData.TotalMoney;
        recordPlayer.diamondAmount = playerData.DiamondAmount;
        foreach (var map in playerData.mapList)
        {
            RecordMapLevel recordMaplevel = new RecordMapLevel();
            recordMaplevel.protoId = map.protoId;
            recordMaplevel.waiterLevel = map.WaiterLevel;
            recordMaplevel.chefLevel = map.ChefLevel;
            recordMaplevel.adLevel = map.AdLevel;
            recordMaplevel.tableNumUnlocked = map.TableNumUnlocked;
            // DishLevel is flattened into two parallel lists, where index i of dishLevelKey pairs
            // with index i of dishLevelValue.
            foreach (var pair in map.DishLevel)
            {
                recordMaplevel.dishLevelKey.Add(pair.Key);
                recordMaplevel.dishLevelValue.Add(pair.Value);
            }
            recordPlayer.mapList.Add(recordMaplevel);

        }
        //offline reward
        recordPlayer.lastExitTime=Util_Normal.GetTimeStamp();
        // Exit time and income rate are saved together so that load can compute the offline reward
        // from the gap since this save.
        recordPlayer.incomePerMinu=GameManager.M_UI.MainUI.getIncomePerMinu();
        //save music
        recordPlayer.musicOn=AudioManager.Am.MusicOn;
        recordPlayer.soundOn=AudioManager.Am.SoundOn;
        string json = JsonUtility.ToJson(recordPlayer);
        Debug.Log("save to data ::" + json);
        PlayerPrefs.SetString(key, json);

    }
}

/// <summary>
/// JsonUtility serializes the public fields here by name. Renaming a field changes its JSON key,
/// and older saves then leave that field at its default on load.
/// </summary>
[System.Serializable]
public class RecordPlayer
{
    public int roleLevel;
    public long roleExp;
    public long moneyAmount;
    public long diamondAmount;
    public long totalMoney;
    public long lastExitTime;
    public long incomePerMinu;
    public bool musicOn;
    public bool soundOn;
    public System.Collections.Generic.List<RecordMapLevel> mapList = new System.Collections.Generic.List<RecordMapLevel>();
    /// <summary>
    /// Linear search that returns the first map whose protoId equals id, or null when none does.
    /// </summary>
    public RecordMapLevel getByProtoId(string id)
    {
        foreach (var m in mapList)
        {
            if (m.protoId.Equals(id))
            {
                return m;
            }
        }
        return null;
    }
}
