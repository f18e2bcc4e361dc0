/*
 * Static registry of achievement templates loaded from XML, with a runtime lookup by numeric ID.
 * Load deserializes an AchievementProtoList through UtilXml and indexes each entry by its id.
 * AchRt.ProtoData reads the templates back through GetProtoById.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 成就
/// </summary>
public class AchievementLib
{
    public static void Load(string filePath)
    {
        AchievementProtoList protoList = UtilXml.Load<AchievementProtoList>(filePath);
        foreach (AchievementProto achProto in protoList.achList)
        {
            // Dictionary.Add throws on a repeated key, so a duplicate id in the file, or loading
            // the same file twice, stops the load partway through.
            protoDict.Add(achProto.ID, achProto);
        }
    }

    public static AchievementProto GetProtoById(string Id)
    {
        // An unknown id returns null instead of throwing.
        if (!protoDict.ContainsKey(Id))
        {
            return null;
        }
        return protoDict[Id];
    }

    public static AchRt GetRtById(long Id)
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
    private static readonly Dictionary<string, AchievementProto> protoDict = new Dictionary<string, AchievementProto>();
    /// <summary>
    /// Rt数据
    /// </summary>
    private static Dictionary<long, AchRt> rtDict = new Dictionary<long, AchRt>();
}
