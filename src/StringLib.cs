/*
 * Loads localized string entries from an XML file into a static table keyed by ID and returns an
 * entry by ID, or null when absent.
 */
using System.Collections.Generic;

public class StringLib {
    private static readonly Dictionary< string, StringProto > protoDict = new Dictionary<string, StringProto>();
    public static void Load( string filePath ) {
        var _StringProtoList = UtilXml.Load<StringProtoList>( filePath );
        foreach( var speDishProto in _StringProtoList.stringList ) {
            // Duplicate IDs throw.
            protoDict.Add( speDishProto.ID, speDishProto );
        }
    }
    public static StringProto GetProtoById( string Id ) {
        if( !protoDict.ContainsKey( Id ) ) {
            return null;
        }
        return protoDict[ Id ];
    }



}
