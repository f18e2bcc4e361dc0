/*
 * Builds a static table of special-dish prototypes from an XML file, keyed by ID; a runtime object
 * keeps only a prototype ID and looks its prototype up in that table on every access.
 */
using System.Collections.Generic;


public class SpeDishesRt {
    private readonly string protoId;
    private  long ID { get; }
    public SpeDishesRt( string protoId ) {
        this.protoId = protoId;
        ID = Util_Normal.makeID();
    }
    /// <summary>
    /// Returns null until Load has added this ID.
    /// </summary>
    public SpeDishesProto ProtoData {
        get {
            return SpeDishesLib.GetProtoById( protoId );
        }
    }
}

/// <summary>
/// 取引过的特殊菜肴的库
/// </summary>
public class SpeDishesLib {
    private static readonly Dictionary< string, SpeDishesProto > protoDict = new Dictionary<string, SpeDishesProto>();
    static Dictionary< long, SpeDishesRt > rtDict = new Dictionary< long, SpeDishesRt >();

    public static void Load( string filePath ) {
        var _SpeDishesProtoList = UtilXml.Load<SpeDishesProtoList>( filePath );
        foreach( var speDishProto in _SpeDishesProtoList.dishesList ) {
            // Add throws on a repeated ID, so a second Load of the same file fails.
            protoDict.Add( speDishProto.ID, speDishProto );
        }
    }
    public static SpeDishesProto GetProtoById( string Id ) {
        if( !protoDict.ContainsKey( Id ) ) {
            return null;
        }
        return protoDict[ Id ];
    }
    public static SpeDishesRt GetRtById( long Id ) {
        if( !rtDict.ContainsKey( Id ) ) {
            return null;
        }
        return rtDict[ Id ];
    }
}
