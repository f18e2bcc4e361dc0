/*
 * Instance registry of bar templates keyed by string id and runtime bars keyed by long ID; both
 * lookups return null on a miss.
 */
using System.Collections.Generic;
using UnityEngine;

public class Database_BarLib
{
    public Database_Bar GetProtoById(string Id)
    {
        if (protoList.ContainsKey(Id))
        {
            return protoList[Id];
        }
        return null;
    }

    public DataRt_Bar GetRtById(long Id)
    {
        if (rtList.ContainsKey(Id))
        {
            return rtList[Id];
        }
        return null;
    }

    public void AddProto(Database_Bar newProtoData)
    {
        // The first template with a given ID wins; later ones with that ID are ignored without
        // error.
        if (!protoList.ContainsKey(newProtoData.ID))
        {
            protoList.Add(newProtoData.ID, newProtoData);
        }
    }

    /// <summary>
    /// Proto数据
    /// {
    ///     [SceneId表]
    /// }
    /// </summary>
    private Dictionary<string, Database_Bar> protoList = new Dictionary<string, Database_Bar>();
    private Dictionary<long, DataRt_Bar> rtList = new Dictionary<long, DataRt_Bar>();
}
