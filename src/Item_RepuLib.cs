/*
 * Loads reputation templates grouped under group IDs from XML. Each group is kept, and its
 * reputations are also flattened into one table keyed by reputation ID. A template has a name,
 * picture, currency and notice flags and Min/Max values. RepuRt pairs a template ID with a current
 * value and resolves the template on each access. Lookups return null for unknown IDs.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
public class RepuProto
{
    [XmlElement("id")]
    public string ID { get; set; }
    [XmlElement("isCurrency")]
    public bool IsCurrency { get; set; }
    [XmlElement("isNotice")]
    public bool IsNotice { get; set; }
    [XmlElement("name")]
    public string Name { get; set; }
    [XmlElement("des")]
    public string Des { get; set; }
    [XmlElement("pic")]
    public string Pic { get; set; }
    [XmlElement("min")]
    public long Min { get; set; }
    [XmlElement("max")]
    public long Max { get; set; }
}

public class RepuGroupProto
{
    [XmlElement("id")]
    public string ID { get; set; }
    [XmlElement("reputation")]
    public List<RepuProto> RepuList { get; set; }
}

public class RepuGroupList
{
    [XmlElement("group")]
    public List<RepuGroupProto> groupList { get; set; }
}

public class RepuRt
{
    string RepuId {get;set;}
    public long value { get; set; }
    
	public RepuRt(string repuId)
	{
        RepuId = repuId;
    }
	public RepuProto ProtoData
	{
		get
		{
			return RepuLib.GetProtoById(RepuId);
		}
	}
}

public class RepuLib
{
    static Dictionary<string, RepuProto> protoDict = new Dictionary<string, RepuProto>();
    static Dictionary<string, RepuGroupProto> protoGroupList = new Dictionary<string, RepuGroupProto>();
    static Dictionary<long, RepuRt> rtDict = new Dictionary<long, RepuRt>();
    public static void Load(string filePath)
    {
        RepuGroupList tmpDataPackage = UtilXml.Load<RepuGroupList>(filePath);
        foreach(RepuGroupProto oneGroup in tmpDataPackage.groupList)
        {
            // Group IDs must be unique, since Add throws on a repeat.
            protoGroupList.Add(oneGroup.ID, oneGroup);
            foreach (RepuProto onerepu in oneGroup.RepuList)
            {
                // Reputation IDs share one table across groups, so the same ID in two groups makes
                // Add throw.
                protoDict.Add(onerepu.ID, onerepu);
            }
        }
    }

    public static void AddProto(RepuProto newProtoData)
    {
        // An ID already present keeps its existing template, and the new one is dropped.
        if (!protoDict.ContainsKey(newProtoData.ID))
        {
            protoDict.Add(newProtoData.ID, newProtoData);
        }
    }
    
    public static RepuProto GetProtoById(string Id)
    {
        if(!protoDict.ContainsKey(Id))
        {
            return null;
        }
        return protoDict[Id];
    }

    public static RepuRt GetRtById(long Id)
    {
        if(!rtDict.ContainsKey(Id))
        {
            return null;
        }
        return rtDict[Id];
    }
}
