/*
 * Root object for the achievement XML; each repeated <ach> element becomes one AchievementProto.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// 成就
/// </summary>

public class AchievementProtoList
{
    [XmlElement("ach")]
    public List<AchievementProto> achList
    {
        get;
        set;
    }
}
