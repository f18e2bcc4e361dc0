/*
 * Defines the XML-mapped data for restaurant levels and the root type that wraps every level read
 * from the file. Each level lists its dishes, staff names, speeds and per-level upgrade tables for
 * waiters, chefs, advertising and tables. The upgrade tables are indexed directly by level, so the
 * entry at position n is taken as level n, and the top level is read from the last entry's Level
 * field. Lookups return -1 for levels outside 0..top level. The cost lookups read the next entry,
 * which is why they also reject the top level. Function entries carry a type and parameters, and a
 * list of them is run in order.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
public class Function
{
    [XmlElement("type")]
    public string type { get; set; }
    [XmlElement("para")]
    public List<string> para { get; set; }

    public void Execute() {}

    public static void Execute(List<Function> list)
    {
        // A null or empty list is a no-op; otherwise each Function's Execute runs in list order.
        if(list == null || list.Count == 0)
        {
            return;
        }

        foreach(Function oneFunction in list)
        {
            oneFunction.Execute();
        }
    }
}

public class MapLevelProto
{
    [XmlElement("id")]
    public string ID { get; set; }
    [XmlElement("sceneId")]
    public string SceneId { get; set; }
    [XmlElement("name")]
    public string Name { get; set; }
    [XmlElement("des")]
    public string Des { get; set; }
    [XmlElement("unlockLevel")]
    public int UnlockLevel { get; set; }
    [XmlElement("pic")]
    public string Pic { get; set; }
    [XmlElement("superHot")]
    public int SuperHot { get; set; }
    [XmlElement("dishes")]
    public List<string> DishesList { get; set; }
    [XmlElement("waiter")]
    public List<string> WaiterList { get; set; }
    [XmlElement("initialWaiterSpeed")]
    public float InitialWaiterSpeed { get; set; }
    [XmlElement("waiterClearSpeed")]
    public int WaiterClearSpeed { get; set; }
    [XmlElement("superWaiterSpeed")]
    public int SuperWaiterSpeed { get; set; }
    [XmlElement("waiterLevelUp")]
    public List<WaiterLevelUpProto> WaiterLevelUpList { get; set; }
    [XmlElement("chef")]
    public List<string> ChefList { get; set; }
    [XmlElement("initialChefRate")]
    public int InitialChefRate { get; set; }
    [XmlElement("chefLevelUp")]
    public List<ChefLevelUpProto> ChefLevelUpList { get; set; }
    [XmlElement("superChefRate")]
    public int SuperChefRate { get; set; }
    [XmlElement("customers")]
    public List<string> CustomerList { get; set; }
    [XmlElement("customerIntervalSpeed")]
    public int CustomerIntervalSpeed { get; set; }
    [XmlElement("customerEatSpeed")]
    public int CustomerEatSpeed { get; set; }
    [XmlElement("queueLimit")]
    public int QueueLimit { get; set; }
    [XmlElement("advertiseLevelUp")]
    public List<AdvertiseLevelUpProto> advertiseLevelUpList { get; set; }
    [XmlElement("superAdvertiseRate")]
    public int SuperAdvertiseRate { get; set; }
    [XmlElement("tableUnlock")]
    public List<TableUnlockProto> TableUnlockList { get; set; }
    public int MaxWaiterLevel
    {
        get
        {
            // Reads the last entry's Level, so the list must be non-empty with its top level last;
            // the chef and advertising maxima below follow the same rule.
            return WaiterLevelUpList[WaiterLevelUpList.Count - 1].Level;
        }
    }
    public int MaxChefLevel
    {
        get
        {
            return ChefLevelUpList[ChefLevelUpList.Count - 1].Level;
        }
    }
    public int MaxAdLevel
    {
        get
        {
            return advertiseLevelUpList[advertiseLevelUpList.Count - 1].Level;
        }
    }
    public int InitTableUnlockNum
    {
        get
        {
            int tmp = 0;
            // Counts tables whose unlock cost is 0, meaning available from the start; costs 0, 0,
            // 100, 200 give 2.
            for(int i = 0; i < TableUnlockList.Count; ++i)
            {
                if(TableUnlockList[i].Consume == 0)
                {
                    ++tmp;
                }
            }
            return tmp;
        }
    }
    public string GetWaiterNameByIndex(int i)
    {
        // Indices past the end of the list yield an empty string instead of throwing.
        if(i >= WaiterList.Count)
        {
            return string.Empty;
        }
        return WaiterList[i];
    }
    public int WaiterSpeedIncreasePct(int waiterLevel)
    {
        if(waiterLevel<0 || waiterLevel > MaxWaiterLevel)
        {
            return -1;
        }
        // The level doubles as the list index, so entry n is assumed to describe level n.
        return WaiterLevelUpList[waiterLevel].WaiterSpeed;
    }
    public int WaiterCount(int waiterLevel)
    {
        if(waiterLevel< 0 || waiterLevel >MaxWaiterLevel)
        {
            return -1;
        }
        return WaiterLevelUpList[waiterLevel].WaiterCount;
    }
    public int WaiterUpgradeConsume(int waiterLevel)
    {
       // Upgrading from level n costs what entry n+1 lists, so the top level, which has no next
       // entry, returns -1.
       if(waiterLevel < 0 || waiterLevel >= MaxWaiterLevel)
        {
            return -1;
        }
        return WaiterLevelUpList[waiterLevel+1].Consume;
    }
    //服务员升级进度
    public float WaiterLvlUpPro(int waiterLevel)
    {
        // Measures progress within a band of consecutive levels that share the same waiter count;
        // the top level returns -1.
        if (waiterLevel < 0 || waiterLevel >= MaxWaiterLevel)
        {
            return -1;
        }
        int Count = WaiterLevelUpList[waiterLevel].WaiterCount;
        int start = waiterLevel;
        // Walks down to the first lower level with a different count, or to -1 if there is none;
        // the walk up stops at a different count or at MaxWaiterLevel.
        for (; start >= 0; --start)
        {
            if (Count != WaiterLevelUpList[start].WaiterCount)
            {
                
                break;
            }
        }
        int end = waiterLevel;
        for (; end < MaxWaiterLevel; ++end)
        {
            if (Count != WaiterLevelUpList[end].WaiterCount)
            {
              
                break;
            }
        }

        // count is the band length and now is the 1-based position in it. Counts by level
        // 1,1,1,2,2,2,3 at level 1 give start=-1, end=3, count=3, now=2, so 2/3; level 2 gives
        // now=3, and 3%3==0 maps to 1.0.
        int count = end - start - 1;
        int now = waiterLevel - start;
        UnityEngine.Debug.Log("waiter进度：：：：：：：：：" + now + "//" + count);
        // The band always contains the current level, so count is at least 1 and the result lies
        // in (0, 1].
        return (float)(now % count == 0 ? count : now % count) / count;
    }
    public string GetChefNameByIndex(int i)
    {
        if(i >= ChefList.Count)
        {
            return string.Empty;
        }
        return ChefList[i];
    }
    public int ChefSpeedIncreasePct(int chefLevel)
    {
        if(chefLevel< 0 || chefLevel >MaxChefLevel)
        {
            return -1;
        }
        return ChefLevelUpList[chefLevel].ChefSpeed;
    }
    public int ChefCount(int chefLevel)
    {
        if(chefLevel < 0 || chefLevel >MaxChefLevel)
        {
            return -1;
        }
        return ChefLevelUpList[chefLevel].ChefCount;
    }
    public int ChefUpgradeConsume(int chefLevel)
    {
       if(chefLevel < 0 || chefLevel >= MaxChefLevel)
        {
            return -1;
        }
        return ChefLevelUpList[chefLevel+1].Consume;
    }
    //厨师升级进度
    public float ChefLvlUpPro(int chefLevel)
    {
        if (chefLevel < 0 || chefLevel >= MaxChefLevel)
        {
            return -1;
        }
        // Uses the same banding as WaiterLvlUpPro, over ChefCount instead of WaiterCount.
        int count = ChefLevelUpList[chefLevel].ChefCount;
        int start = chefLevel;
        for (; start >= 0; --start)
        {
            if (count != ChefLevelUpList[start].ChefCount)
            {
                break;
            }
        }
        int end = chefLevel;
        for (; end < MaxChefLevel; ++end)
        {
            if (count != ChefLevelUpList[end].ChefCount)
            {
                break;
            }
        }

        int count1 = end - start - 1;
        int now = chefLevel - start;
        UnityEngine.Debug.Log("chef进度：：：：：：：：：" + now + "//" + count1);
        return (float)(now % count1 == 0 ? count1 : now % count1) / count1;
    }
    public int CustomerProSpeedIncreasePct(int adLevel)
    {
        if(adLevel < 0 || adLevel >MaxAdLevel)
        {
            return -1;
        }
        // This percentage is what MapLevelRt adds to 100 to shorten the customer arrival interval.
        return advertiseLevelUpList[adLevel].Speed;
    }
    public int AdUpgradeConsume(int adLevel)
    {
        if(adLevel < 0 || adLevel >= MaxAdLevel)
        {
            return -1;
        }
        // Like the waiter and chef cost lookups, this charges the next entry's Consume, so the top
        // level returns -1.
        return advertiseLevelUpList[adLevel+1].Consume;
    }
}

public class WaiterLevelUpProto
{
    [XmlElement("level")]
    public int Level { get; set; }
    [XmlElement("consume")]
    public int Consume { get; set; }
    [XmlElement("waiterCount")]
    public int WaiterCount { get; set; }
    [XmlElement("waiterSpeed")]
    public int WaiterSpeed { get; set; }
}

public class ChefLevelUpProto
{
    [XmlElement("level")]
    public int Level { get; set; }
    [XmlElement("consume")]
    public int Consume { get; set; }
    [XmlElement("chefCount")]
    public int ChefCount { get; set; }
    [XmlElement("chefSpeed")]
    public int ChefSpeed { get; set; }
}

public class AdvertiseLevelUpProto
{
    [XmlElement("level")]
    public int Level { get; set; }
    [XmlElement("consume")]
    public int Consume { get; set; }
    [XmlElement("speed")]
    public int Speed { get; set; }
}

public class TableUnlockProto
{
    [XmlElement("id")]
    public int ID { get; set; }
    [XmlElement("consume")]
    public int Consume { get; set; }
}

public class MapLevelProtoList
{
    /// <summary>
    /// One entry per map element; MapLevelLib keys them by ID.
    /// </summary>
    [XmlElement("map")]
    public List<MapLevelProto> mapList { get; set; }
}
