/*
 * Reads dish templates from an XML file into a static table keyed by ID. Lookups by ID return null
 * when the ID is absent.
 */
using System.Collections.Generic;
public class DishesLib
{
    static Dictionary<string, DishesProto> protoDict = new Dictionary<string, DishesProto>();
    static Dictionary<long, DishesRt> rtDict = new Dictionary<long, DishesRt>();
    public static void Load(string filePath)
    {
        DishesProtoList tmpDataPackage = UtilXml.Load<DishesProtoList>(filePath);
        foreach(DishesProto oneProto in tmpDataPackage.dishesList)
        {
            // Dictionary.Add throws on a repeated ID, so duplicate IDs in the file, or calling
            // Load twice, fail.
            protoDict.Add(oneProto.ID, oneProto);
        }
    }

    public static DishesProto GetProtoById(string Id)
    {
        if(!protoDict.ContainsKey(Id))
        {
            return null;
        }
        return protoDict[Id];
    }

    public static DishesRt GetRtById(long Id)
    {
        if(!rtDict.ContainsKey(Id))
        {
            return null;
        }
        return rtDict[Id];
    }
}
