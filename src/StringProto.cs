/*
 * Maps one XML string entry onto an ID plus one text per locale, each read from an element named
 * after the locale code; StringProtoList collects the repeated string elements of the root into
 * one list.
 */
using System.Xml.Serialization;
using System.Collections.Generic;

/// <summary>
/// 如selectionscene
/// </summary>
public class StringProto {
    [XmlElement( "id" )]
    public string ID { get; set; }
    [XmlElement( "zh_CN" )]
    public string zh_CN { get; set; }
    [XmlElement( "zh_TW" )]
    public string zh_TW { get; set; }
    [XmlElement( "ko_KR" )]
    public string ko_KR { get; set; }
    [XmlElement( "ja_JP" )]
    public string ja_JP { get; set; }
    [XmlElement( "ru_RU" )]
    public string ru_RU { get; set; }
    [XmlElement( "en_US" )]
    public string en_US { get; set; }

}
/// <summary>
/// 这个类用于序列化读取.xml文件
/// 其中 List 就是从 sheet1 中读出来的所有连续行，有多少行就有这个List下有多少个StringProto集合
/// </summary>
public class StringProtoList {
    [XmlElement( "string" )]
    public List<StringProto> stringList { get; set; }
}
