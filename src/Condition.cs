/*
 * Condition entry read from achievement XML, holding a type, a parameter list and a message, with
 * checks for one entry and for a whole list.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
 
public class Condition
{
    [XmlElement("type")]
    public string type
    {
        get;
        set;
    }

    /// <summary>
    /// Each &lt;para&gt; element becomes one string, in document order.
    /// </summary>
    [XmlElement("para")]
    public List<string> para
    {
        get;
        set;
    }

    [XmlElement("unachievemsg")]
    public string unachievemsg
    {
        get;
        set;
    }

    public bool Check()
    {
        return true;
    }

    /// <summary>
    /// A missing or empty list counts as met; otherwise entries are checked in order and the first
    /// failure returns false.
    /// </summary>
    public static bool Check(List<Condition> list)
    {
        if (list == null || list.Count == 0)
        {
            return true;
        }
        foreach (Condition t in list)
        {
            if (!t.Check())
            {
                return false;
            }
        }
        return true;
    }
}
