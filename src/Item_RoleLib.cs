/*
 * Loads the role configuration from XML: starting money, quests and reputation values, plus a
 * level table giving the experience and reward per level. RoleLib exposes these by 1-based level.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
public class RoleInitProto
{
    [XmlElement("money")]
    public int Money { get; set; }
    [XmlElement("quest")]
    public List<string> quest { get; set; }
    [XmlElement("reputation")]
    public List<RoleInitRepuProto> reputation { get; set; }
}

public class RoleInitRepuProto
{
    [XmlElement("id")]
    public string id { get; set; }
    [XmlElement("value")]
    public long   value { get; set; }
    
}

public class RoleLevelUpProto
{
    [XmlElement("level")]
    public int level { get; set; }
    [XmlElement("exp")]
    public long exp { get; set; }
    [XmlElement("reward")]
    public long reward { get; set; }
}

public class RoleConfig
{
    [XmlElement("initialize")]
    public RoleInitProto initialize { get; set; }
    [XmlElement("levelup")]
    public List<RoleLevelUpProto> levelup { get; set; }
}
public class RoleLib
{
    public static RoleConfig Conf { get; set; }
    public static void Load(string filePath)
    {
        Conf = UtilXml.Load<RoleConfig>(filePath);
    }

    //获得指定等级的升级所需经验
    public static long getExp(int level)
    {
        // Level n reads entry n-1, so level 3 uses levelup[2]; levels outside 1..Count return
        // long.MaxValue.
        if (level < 1 || level > Conf.levelup.Count)
        {
            return long.MaxValue;
        }
        return Conf.levelup[level - 1].exp;
    }
    //获得指定等级的升级奖励
    public static long getReward(int level)
    {
        if (level < 1 || level > Conf.levelup.Count)
        {
            // Out-of-range levels give a reward of 0.
            return 0;
        }
        return Conf.levelup[level - 1].reward;
    }

    //获得最大级别
    public static int MaxLevel
    {
        get
        {
            // Takes the last entry's level, so the table must be non-empty with the highest level
            // last.
            return Conf.levelup[Conf.levelup.Count - 1].level;
        }
    }

}
