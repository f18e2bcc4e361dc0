/*
 * Root object for the chef XML; every <chef> element becomes one ChefProto.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

public class ChefProtoList
{
    [XmlElement("chef")]
    public List<ChefProto> ChefList
    {
        get;
        set;
    }
}
