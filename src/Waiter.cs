/*
 * Defines the XML shape of waiter prototypes, which add no fields to RoleProto, and a runtime
 * waiter that holds a prototype ID and fetches its prototype from WaiterLib on each read.
 */
using System.Xml.Serialization;
using System.Collections.Generic;

/// <summary>
/// 跑堂的物品原型类，存储跑堂的基础信息
/// </summary> 
public class WaiterProto : RoleProto {
    
}
/// <summary>
/// 这个类用于序列化读取.xml文件
/// 其中 List 就是从 sheet1 中读出来的所有连续行，有多少行就有这个List下有多少个WaiterProto集合
/// </summary>
public class WaiterProtoList {
    [XmlElement( "waiter" )]
    public List<WaiterProto> waiterList { get; set; }
}

public class WaiterRt {
    private readonly string protoId;
    private  long ID { get; }
    public WaiterRt( string protoId ) {
        this.protoId = protoId;
        ID = Util_Normal.makeID();
    }
    public WaiterProto ProtoData {
        get {
            return WaiterLib.GetProtoById( protoId );
        }
    }
}
