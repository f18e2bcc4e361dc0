/*
 * Fills a static table of waiter prototypes from an XML file, keyed by ID, which WaiterRt reads; a
 * second table maps long runtime IDs to waiter objects.
 */
using System.Collections.Generic;

public class WaiterLib {
    private static readonly Dictionary< string, WaiterProto > protoDict = new Dictionary<string, WaiterProto>();
    static Dictionary< long, WaiterRt > rtDict = new Dictionary< long, WaiterRt >();

    public static void Load( string filePath ) {
        var waiterProtoList = UtilXml.Load<WaiterProtoList>( filePath );
        foreach( var waiterProto in waiterProtoList.waiterList ) {
            protoDict.Add( waiterProto.ID, waiterProto );
        }
    }
    /// <summary>
    /// Unknown IDs give null rather than throwing; a null Id still throws from ContainsKey.
    /// </summary>
    public static WaiterProto GetProtoById( string Id ) {
        if( !protoDict.ContainsKey( Id ) ) {
            return null;
        }
        return protoDict[ Id ];
    }
    public static WaiterRt GetRtById( long Id ) {
        if( !rtDict.ContainsKey( Id ) ) {
            return null;
        }
        return rtDict[ Id ];
    }
}
