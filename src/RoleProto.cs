using System.Xml.Serialization;

/// <summary>
/// Base information shared by the roles read from the database.
/// </summary>
public class RoleProto
{
    [XmlElement("id")]
    public string ID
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
}
