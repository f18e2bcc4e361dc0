/*
 * Static registry of customer templates read from XML and indexed by id. CustomerRt and
 * DataRt_Customer resolve their ProtoData through GetProtoById.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

public class CustomerLib
{
    public static void Load(string filePath)
    {
        CustomerProtoList protoList = UtilXml.Load<CustomerProtoList>(filePath);
        foreach (CustomerProto chefProto in protoList.CustomerList)
        {
            // Dictionary.Add throws on a repeated id, so a duplicate customer id aborts the rest
            // of the load.
            protoDict.Add(chefProto.ID, chefProto);
        }
    }

    public static CustomerProto GetProtoById(string Id)
    {
        // Unknown ids give null rather than throwing.
        if (!protoDict.ContainsKey(Id))
        {
            return null;
        }
        return protoDict[Id];
    }

    public static CustomerRt GetRtById(long Id)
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
    private static readonly Dictionary<string, CustomerProto> protoDict = new Dictionary<string, CustomerProto>();
    private static Dictionary<long, CustomerRt> rtDict = new Dictionary<long, CustomerRt>();
}
