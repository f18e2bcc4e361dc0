/*
 * XML-mapped dish template with a name, a locked picture, an unlock cost and an ordered list of
 * level-up entries, plus helpers that pick the cost, sprite and price for a level.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

public class DishesProto
{
    [XmlElement("id")]
    public string ID
    {
        get;
        set;
    }

    [XmlElement("name")]
    public string Name
    {
        get;
        set;
    }

    [XmlElement("des")]
    public string Des
    {
        get;
        set;
    }

    /// <summary>
    /// 菜未解锁显示的图片
    /// </summary>
    [XmlElement("pic")]
    public string Pic
    {
        get;
        set;
    }

    /// <summary>
    /// 解锁消耗
    /// </summary>
    [XmlElement("unlockCost")]
    public int UnlockCost
    {
        get;
        set;
    }

    [XmlElement("levelup")]
    public List<DishesLevelUpProto> LevelUpList
    {
        get;
        set;
    }

    public int GetLevelUpConsume(int curLevel)
    {
        // Valid levels run from 0 to Count-1. Level 0 returns UnlockCost and level n reads entry
        // n, so with 3 entries level 2 reads entry 2 and level 3 gives -1.
        if (curLevel < 0 || curLevel >= LevelUpList.Count)
        {
            return -1;
        }

        if (curLevel == 0)
        {
            return UnlockCost;
        }
        return LevelUpList[curLevel].Consume;
    }

    public string GetSprite(int curLevel)
    {
        // Levels 0 and 1 both show entry 0, and level n reads entry n-1. Anything outside 0 to
        // Count gives an empty string.
        if (curLevel == 0)
        {
            return LevelUpList[0].Pic;
        }
        else if (curLevel <= LevelUpList.Count && curLevel > 0)
        {
            return LevelUpList[curLevel - 1].Pic;
        }
        return string.Empty;
    }

    public string GetShowSprite()
    {
        return Pic;
    }

    public int GetPrice(int curLevel)
    {
        // Level n reads the price of entry n-1, so with 3 entries levels 1 to 3 are priced, while
        // 0 or 4 give -1.
        if (curLevel <= LevelUpList.Count && curLevel > 0)
        {
            return LevelUpList[curLevel - 1].Price;
        }
        return -1;
    }
}
