/*
 * Root object for the dish XML; each <dishes> element becomes one DishesProto.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
/// <summary>
/// 零食及零食升级
/// </summary>
public class DishesProtoList
{
    [XmlElement("dishes")]
    public List<DishesProto> dishesList
    {
        get;
        set;
    }
}
