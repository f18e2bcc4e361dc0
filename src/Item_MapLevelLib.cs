/*
 * Holds the live state of one restaurant level and the static registry of level templates.
 * MapLevelRt keeps waiter, chef and advertising levels, unlocked tables and a level per dish. From
 * these it derives speeds, staff counts, customer interval and income, using the template it looks
 * up by protoId on every access. It starts from template defaults, and load() then overwrites them
 * from the player's saved record. Each upgrade handler raises one value, saves, rechecks
 * completion and plays a sound. MapLevelLib loads templates from XML and registers each runtime
 * instance once per ID, adding it to the player data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
public class MapLevelRt
{
    long id;
    public long ID{get{return id;}}
    public readonly string protoId;
    private int waiterLevel;
    public int WaiterLevel{get{return waiterLevel;}}
    private int chefLevel;
    public int ChefLevel{get{return chefLevel;}}
    private int adLevel;
    public int AdLevel{get{return adLevel;}}
    //餐厅对应模板
    public MapLevelProto ProtoData
    {
        get
        {
            // Resolved through MapLevelLib on each read, so templates must be loaded before any
            // derived property is used.
            return MapLevelLib.GetProtoById(protoId);
        }
    }
    //餐厅总桌数
    public int SeatNumTotal
    {
        get
        {
            return ProtoData.TableUnlockList.Count;
        }
    }
    //餐厅已解锁桌子数
    private int tableNumUnlocked;
    public int TableNumUnlocked{get{return tableNumUnlocked;}}
    //厨房总灶台数
    public int StoveNumTotal
    {
        get
        {
            return ProtoData.ChefLevelUpList[ProtoData.ChefLevelUpList.Count-1].ChefCount;
        }
    }
    //已解锁厨师数
    public int ChefNumUnlocked
    {
        get
        {
            // Staff counts come from the table entry at the current level, using the level as the
            // list index.
            return ProtoData.ChefLevelUpList[chefLevel].ChefCount;
        }
    }
    //最大服务员数
    public int WaiterNumTotal
    {
        get
        {
            return ProtoData.WaiterLevelUpList[ProtoData.WaiterLevelUpList.Count-1].WaiterCount;
        }
    }
    //已解锁服务员数
    public int WaiterNumUnlocked
    {
        get
        {
            return ProtoData.WaiterLevelUpList[waiterLevel].WaiterCount;
        }
    }
    
    //餐厅菜品各菜等级
    private Dictionary<string, int> dishLevel = new Dictionary<string, int>();
    public Dictionary<string, int> DishLevel {get {return dishLevel;}}
    //有多少菜被解锁
    public int DishCountUnlocked
    {
        get
        {
            int tmp = 0;
            foreach(var item in dishLevel)
            {
                // Level 0 marks a dish as still locked, so only nonzero levels count.
                if(item.Value != 0)
                    tmp++;
            }
            return tmp;
        }
    }
    //服务员速度
    public float WaiterSpeed
    {
        get
        {
            // The speed bonus is a percentage added to 100 and scaled onto the initial speed:
            // bonus 20 with initial speed 1.5 gives 1.2 * 1.5 = 1.8.
            return ((float)(ProtoData.WaiterLevelUpList[WaiterLevel].WaiterSpeed + 100) / 100) * ProtoData.InitialWaiterSpeed;
        }
    }
    //厨师速度
    public float ChefSpeed
    {
        get
        {
            // The same percentage factor is divided by InitialChefRate instead: bonus 50 and rate
            // 3 give 1.5 / 3 = 0.5.
            return ((float)(ProtoData.ChefLevelUpList[ChefLevel].ChefSpeed + 100) / 100) / ProtoData.InitialChefRate;
        }
    }
    //顾客到来的时间间隔
    public float CustomerComeInterval
    {
        get
        {
            int pct = ProtoData.advertiseLevelUpList[AdLevel].Speed;
            // A higher advertising bonus shortens the interval: interval 10 with bonus 25 gives
            // 1000 / 125 = 8.
            return ((float)ProtoData.CustomerIntervalSpeed * 1f * 100f) / (100 + pct);
        }
    }
    //顾客平均消费金额
    public long ConsumptionPerPerson
    {
        get
        {
            long sum = 0;
            foreach(var oneDish in dishLevel)
            {
                // Locked dishes price at 0 through GetDishPrice. The total is then divided by 5
                // with integer division, so prices 30, 40, 50 give 120 / 5 = 24.
                sum += GetDishPrice(oneDish.Key);
            }
            return sum / 5;
        }
    }
    //该餐厅每分钟收入
    public long IncomePerMinu
    {
        get
        {
            // Spend times customers per minute, truncated to a whole number: spend 24 and interval
            // 8 give 24 * 60 / 8 = 180.
            return (long)(((double)ConsumptionPerPerson * 60) / CustomerComeInterval);
        }
    }
    //等待顾客上限
    public int QueueCustomerSizeMax
    {
        get
        {
            return ProtoData.QueueLimit;
        }
    }
    
    Contral_SnackBar _bar;
    public Contral_SnackBar Bar
    {
        get
        {
            return _bar;
        }
    }
    public List<string> GetUnlockDishId()
    {
        List<string> tmp = new List<string>();
        foreach(var kv in dishLevel)
        {
            if(kv.Value > 0)
            {
                tmp.Add(kv.Key);
            }
        }
        return tmp;
    }
    public void SetBar(Contral_SnackBar _bar)
    {
        this._bar = _bar;
    }
    public MapLevelRt(string protoId)
    {
        this.protoId = protoId;
        id = Util_Normal.makeID();
        waiterLevel = 0;
        chefLevel = 0;
        adLevel = 0;
        tableNumUnlocked = ProtoData.InitTableUnlockNum;
        foreach(string oneStr in ProtoData.DishesList)
        {
            DishesProto tmpDishesProto = DishesLib.GetProtoById(oneStr);
            // Dishes with an unlock cost start at level 0 (locked) and free dishes at level 1.
            // Every listed dish must exist in DishesLib, since an unknown ID yields null here.
            int level = tmpDishesProto.UnlockCost > 0 ? 0 : 1;
            dishLevel.Add(oneStr, level);
        }        
    }

    public long GetDishPrice(string dishId)
    {
        if(dishLevel.ContainsKey(dishId))
        {
            DishesProto oneProto = DishesLib.GetProtoById(dishId);
            // Dishes not in this level, unknown to DishesLib or still at level 0 all price at 0.
            if(oneProto != null && dishLevel[dishId] > 0)
            {
                return oneProto.GetPrice(dishLevel[dishId]);
            }
        }
        return 0;
    }

    public int GetDishLevel(string foodId)
    {
        if (dishLevel.ContainsKey(foodId))
        {
            return dishLevel[foodId];
        }
        return 0;
    }

    public string GetWaiterNameByIndex(int i)
    {
        return ProtoData.GetWaiterNameByIndex(i);
    }
    public string GetChefNameByIndex(int i)
    {
        return ProtoData.GetChefNameByIndex(i);
    }

    //false表示没通关，true表示通关
    public bool checkPassLevel(bool isUpLevel)
    {
        //菜肴都有
        foreach(var kv in dishLevel)
        {
            int now = kv.Value;
            // A dish counts as maxed once its level reaches the length of its level-up list.
            int total = DishesLib.GetProtoById(kv.Key).LevelUpList.Count;
            if(now<total)
            {
                return false;
            }
        }
        //服务员
        if (waiterLevel < ProtoData.MaxWaiterLevel)
        {
            return false;
        }

        //厨师
        if (chefLevel < ProtoData.MaxChefLevel)
        {
            return false;
        }
        //广告
        if (adLevel < ProtoData.MaxAdLevel)
        {
            return false;
        }
        //桌数
        if (tableNumUnlocked < ProtoData.TableUnlockList.Count)
        {
            return false;
        }
        //角色等级满了？弹窗级，没满级升级
        if (GameManager.M_DataRt.PlayerData.Level < RoleLib.MaxLevel)
        {
            return false;
        }
        else if (GameManager.M_DataRt.PlayerData.Level >= RoleLib.MaxLevel && isUpLevel)
        {
            // With everything maxed and the player at max level, a true isUpLevel returns without
            // the pass UI. The upgrade handlers here pass false, so completion reached through
            // them shows PassUI.
            return true;
        }
        else
        {
            GameManager.M_UI.PassUI.show();
            UnityEngine.Debug.Log("满级了：：：：pass level!!!!!!!!!!!!!!!!");
            return true;

        }
    }

        public void load(){
            // Without a player or a saved record for this template, the defaults set by the
            // constructor stay in place.
            if(GameManager.M_DataRt.player==null){
            return;
        }
         RecordMapLevel map = GameManager.M_DataRt.player.getByProtoId(protoId);
        if(map==null){
            return;
        }
        
        this.waiterLevel = map.waiterLevel;
        this.chefLevel = map.chefLevel;
        this.adLevel = map.adLevel;
        this.tableNumUnlocked = map.tableNumUnlocked;
        for(int i=0;i<map.dishLevelKey.Count;i++){
            string key = map.dishLevelKey[i];
            int value = map.dishLevelValue[i];
            // dishLevelKey and dishLevelValue are read as parallel lists; the indexer overwrites
            // existing dish levels and adds any saved key the template lacks.
            this.dishLevel[key] = value;
        }

    }

    public void OnDishUpgrade(int index)
    {
        // An index past the level's dish list is ignored, as is a dish not tracked in dishLevel.
        if(ProtoData.DishesList.Count > index)
        {
            string id = ProtoData.DishesList[index];
            if(dishLevel.ContainsKey(id))
            {
                dishLevel[id] ++;
                // Saving before the completion check means the raised level is already stored when
                // the check runs.
                GameManager.M_DataRt.save();
                 this.checkPassLevel(false);
                AudioManager.Am.PlaySound("Sound/gongnengshengji");
            }
        }
    }

    public void OnWaiterUpgrade()
    {
        int oldC = ProtoData.WaiterCount(waiterLevel);
        waiterLevel ++;
        int newC = ProtoData.WaiterCount(waiterLevel);
        GameManager.M_DataRt.save();
        this.checkPassLevel(false);
        // Comparing waiter counts before and after separates two cases. An upgrade that adds a
        // waiter gets the unlock sound and the new-waiter effect; a plain speed upgrade flags the
        // level-up effect on the current snack bar controller.
        if(newC>oldC){
               AudioManager.Am.PlaySound("Sound/shebeijiesuo");
             GameManager.M_UI.MainUI.tipNewWaiterEffect.Play();
        }else
        {
            AudioManager.Am.PlaySound("Sound/gongnengshengji");
            GameManager.M_SnackBar.GetUICurContral().WaiterLvlUpEff = true;
        }
    }

    public void OnChefUpgrade()
    {
        int oldC = ProtoData.ChefCount(chefLevel);
        chefLevel ++;
        int newC = ProtoData.ChefCount(chefLevel);
        GameManager.M_DataRt.save();
        this.checkPassLevel(false);
        // Same split as OnWaiterUpgrade, using chef counts.
        if(newC>oldC){
               AudioManager.Am.PlaySound("Sound/shebeijiesuo");
            GameManager.M_UI.MainUI.tipNewChefEffect.Play();
        }else{
            AudioManager.Am.PlaySound("Sound/gongnengshengji");
            GameManager.M_SnackBar.GetUICurContral().ChefLvlUpEff = true;
        }
    }

    public void OnAdUpgrade()
    {
        adLevel ++;
        // Unlike the other handlers, this one checks completion before saving.
        this.checkPassLevel(false);
        GameManager.M_DataRt.save();
        AudioManager.Am.PlaySound("Sound/gongnengshengji");
    }

    public void OnTableUnlock()
    {
        tableNumUnlocked ++;
        GameManager.M_DataRt.save();
        this.checkPassLevel(false);
        AudioManager.Am.PlaySound("Sound/shebeijiesuo");
    }
}

public class MapLevelLib
{
    static Dictionary<string, MapLevelProto> protoDict = new Dictionary<string, MapLevelProto>();
    static Dictionary<long, MapLevelRt> rtDict = new Dictionary<long, MapLevelRt>();
    public static void Load(string filePath)
    {
        MapLevelProtoList tmpDataPackage = UtilXml.Load<MapLevelProtoList>(filePath);
        foreach(MapLevelProto oneProto in tmpDataPackage.mapList)
        {
            protoDict.Add(oneProto.ID, oneProto);
        }
    }

    public static MapLevelProto GetProtoById(string Id)
    {
        if(!protoDict.ContainsKey(Id))
        {
            return null;
        }
        return protoDict[Id];
    }

    public static MapLevelRt GetRtById(long Id)
    {
        if(!rtDict.ContainsKey(Id))
        {
            return null;
        }
        return rtDict[Id];
    }

    public static void AddRt(MapLevelRt newRt)
    {
        // A runtime already registered under its ID is ignored, so it is added to the player data
        // only once.
        if(!rtDict.ContainsKey(newRt.ID))
        {
            rtDict.Add(newRt.ID, newRt);
            GameManager.M_DataRt.PlayerData.AddMap(newRt);
        }
    }
}
