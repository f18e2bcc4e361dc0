/*
 * Static registry of chef templates read from XML and indexed by id, returning null for unknown
 * ids.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

public class ChefLib
{
    public static void Load(string filePath)
    {
        ChefProtoList protoList = UtilXml.Load<ChefProtoList>(filePath);
        foreach (ChefProto chefProto in protoList.ChefList)
        {
            // Dictionary.Add throws on a repeated id, so duplicate chef ids stop the load.
            protoDict.Add(chefProto.ID, chefProto);
        }
    }

    public static ChefProto GetProtoById(string Id)
    {
        if (!protoDict.ContainsKey(Id))
        {
            return null;
        }
        return protoDict[Id];
    }

    /// <summary>
    /// Unlike GetProtoById this is an instance method, so it needs a ChefLib object even though the
    /// dictionary it reads is static.
    /// </summary>
    public ChefRt GetRtById(long Id)
    {
        if (!rtDict.ContainsKey(Id))
        {
            return null;
        }
        return rtDict[Id];
    }

    /// <summary>
    /// Proto数据
    /// </summary>
    private static readonly Dictionary<string, ChefProto> protoDict = new Dictionary<string, ChefProto>();
    private static Dictionary<long, ChefRt> rtDict = new Dictionary<long, ChefRt>();
}
