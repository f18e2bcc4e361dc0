/*
 * Defines quest templates read from XML, with accept actions, start and end conditions and
 * completion actions, plus a runtime quest that refers to its template by ID. QuestLib loads the
 * templates into a static table keyed by ID. It looks up templates and runtime quests by ID,
 * returning null when either is absent.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
public class QuestProto
{
    [XmlElement("id")]
    public string ID { get; set; }
    [XmlElement("name")]
    public string Name { get; set; }
    [XmlElement("des")]
    public string Des { get; set; }
    [XmlElement("pic")]
    public string Pic { get; set; }
    [XmlElement("acceptFunction")]
    public List<Function> AcceptFunctionList { get; set; }
    [XmlElement("condition")]
    public List<Condition> ConditionList { get; set; }
    [XmlElement("endCondition")]
    public List<Condition> EndConditionList { get; set; }
    [XmlElement("function")]
    public List<Function> FunctionList { get; set; }
}

public class QuestProtoList
{
    [XmlElement("quest")]
    public List<QuestProto> questList { get; set; }
}

public class QuestRt
{
	long ID {get;}
	readonly string protoId;
	public QuestRt(string protoId)
	{
		this.protoId = protoId;
		// The ID is a get-only auto-property, so it can only be set here, from Util_Normal.makeID.
		this.ID = Util_Normal.makeID();
	}
	public QuestProto ProtoData
	{
		get
		{
			// The template is fetched from QuestLib on every access rather than stored on the
			// quest.
			return QuestLib.GetProtoById(protoId);
		}
	}
}

public class QuestLib
{
    static Dictionary<string, QuestProto> protoDict = new Dictionary<string, QuestProto>();
    static Dictionary<long, QuestRt> rtDict = new Dictionary<long, QuestRt>();
    public static void Load(string filePath)
    {
        QuestProtoList tmpDataPackage = UtilXml.Load<QuestProtoList>(filePath);
        foreach(QuestProto oneProto in tmpDataPackage.questList)
        {
            // Add throws on a repeated quest ID, so loading twice or duplicate IDs in the file
            // fail.
            protoDict.Add(oneProto.ID, oneProto);
        }
    }

    public static QuestProto GetProtoById(string Id)
    {
        if(!protoDict.ContainsKey(Id))
        {
            return null;
        }
        return protoDict[Id];
    }

    public static QuestRt GetRtById(long Id)
    {
        if(!rtDict.ContainsKey(Id))
        {
            return null;
        }
        return rtDict[Id];
    }
}
