using System.Xml.Serialization;
using System.Collections.Generic;

public class SpeDishesLevelUpProto{
    /// <summary>
    /// 角色本身对应科务等级
    /// </summary>
    [XmlElement("level")]
    public int Level { get; set; }
    /// <summary>
    /// 价格
    /// </summary>
    [XmlElement("price")]
    public int Price { get; set; }
    /// <summary>
    /// 它的特殊属性的图片
    /// </summary>
    [XmlElement("sprite")]
    public string Sprite { get; set; }
    /// <summary>
    /// 升到该等级需要消耗能力值
    /// </summary>
    [XmlElement("consumeRepu")]
    public string ConsumeRepu { get; set; }
    [XmlElement("consumeValue")]
    public int ConsumeValue { get; set; }

}
/// <summary>
/// 特殊菜肴的物品原型, proto就是prototype的意思
/// 存储老板从酒馆中得到的special菜肴的信息，这个类是一种菜品的基础信息
/// </summary>
public class SpeDishesProto : DishesProto {
    /// <summary>
    /// special菜肴的四级升级
    /// </summary>
    [XmlArray( "LevelUpInfoList" )]
    [XmlArrayItem( "SpeDishesLevelUpProto" )]
    public List<SpeDishesLevelUpProto> levelUpInfoList { set; get; }
}

/// <summary>
/// 这个类用于序列化读取.xml文件
/// 其中 List 就是从 sheet1 中读出来的所有连续行，有多少行就有这个List下有多少个SpeDishesProto集合
/// </summary>
public class SpeDishesProtoList {
    [XmlElement( "dishes" )]
    public List<SpeDishesProto> dishesList { get; set; }
}
