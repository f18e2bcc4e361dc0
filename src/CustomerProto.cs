/*
 * XML-mapped customer template: text fields plus a fat flag and an integer angry value, read from
 * the child elements of each <customer> entry.
 */
using System.Xml.Serialization;

public class CustomerProto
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

    /// <summary>
    /// XmlSerializer reads bool as xs:boolean, so the element text must be true, false, 1 or 0.
    /// </summary>
    [XmlElement("fat")]
    public bool Fat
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

    [XmlElement("sprite")]
    public string Sprite
    {
        get;
        set;
    }

    [XmlElement("angry")]
    public int Angry
    {
        get;
        set;
    }
}
