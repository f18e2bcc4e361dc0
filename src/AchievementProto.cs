/*
 * XML-mapped achievement template whose properties bind to the named child elements of each <ach>
 * entry.
 */
using System.Collections.Generic;
using System.Xml.Serialization;


public class AchievementProto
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

    [XmlElement("pic")]
    public string Pic
    {
        get;
        set;
    }

    /// <summary>
    /// With XmlElement on a list, each &lt;condition&gt; sibling becomes one entry and there is no
    /// wrapping element; FunctionList below works the same way.
    /// </summary>
    [XmlElement("condition")]
    public List<Condition> ConditionList
    {
        get;
        set;
    }

    [XmlElement("function")]
    public List<Function> FunctionList
    {
        get;
        set;
    }
}
