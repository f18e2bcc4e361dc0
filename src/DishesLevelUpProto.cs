/*
 * One upgrade step of a dish read from XML: level number, price, picture and consume cost.
 */
using System.Xml.Serialization;

public class DishesLevelUpProto
{
    [XmlElement("level")]
    public int Level
    {
        get;
        set;
    }

    [XmlElement("price")]
    public int Price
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

    [XmlElement("consume")]
    public int Consume
    {
        get;
        set;
    }
}
