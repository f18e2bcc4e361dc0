/*
 * Loads event templates from XML into a static table keyed by ID, each template being an ID with a
 * list of Function entries. Lookups return null for unknown IDs.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
public class OnEventProto
{
    [XmlElement("id")]
    public string ID { get; set; }
    [XmlElement("function")]
    public List<Function> FunctionList { get; set; }
}

public class OnEventProtoList
{
    [XmlElement("event")]
    public List<OnEventProto> eventList { get; set; }
}

public class OnEventLib
{
    static Dictionary<string, OnEventProto> protoDict = new Dictionary<string, OnEventProto>();
    public static void Load(string filePath)
    {
        OnEventProtoList tmpDataPackage = UtilXml.Load<OnEventProtoList>(filePath);
        foreach(OnEventProto oneProto in tmpDataPackage.eventList)
        {
            // A repeated event ID makes Dictionary.Add throw, so IDs in the file must be unique.
            protoDict.Add(oneProto.ID, oneProto);
        }
    }

    public static OnEventProto GetProtoById(string Id)
    {
        if(!protoDict.ContainsKey(Id))
        {
            return null;
        }
        return protoDict[Id];
    }
}
