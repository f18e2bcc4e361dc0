/*
 * Loads shop merchandise templates from XML into a static table keyed by merchandise ID. Each has
 * ShopMoney, a price, goods with their description and picture, and a count. Lookups return null
 * for unknown IDs.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

    public class MerchandiseProto
    {
        [XmlElement("id")]
        public string ID { get;set;}
        [XmlElement("shopMoney")]
        public string ShopMoney { get; set; }
        [XmlElement("price")]
        public int Price { get;set;}
        [XmlElement("goods")]
        public string Goods { get; set; }
        [XmlElement("goodsDes")]
        public string GoodsDes { get; set; }
        [XmlElement("goodsPic")]
        public string GoodsPic { get; set; }
        [XmlElement("num")]
        public long Num { get;set; }
        
    }

    public class MerchandiseProtoList
    {
        [XmlElement("merchandise")]
        public List<MerchandiseProto> merchandiseList { get; set; }
    }

    public class ShopLib
    {
        static Dictionary<string, MerchandiseProto> protoDict = new Dictionary<string, MerchandiseProto>();
        public static void Load(string filePath)
        {
            MerchandiseProtoList tmpDataPackage = UtilXml.Load<MerchandiseProtoList>(filePath);
            foreach (MerchandiseProto oneProto in tmpDataPackage.merchandiseList)
            {
                // Add throws on a repeated merchandise ID, so loading twice or duplicate IDs in
                // the file fail.
                protoDict.Add(oneProto.ID, oneProto);
            }
        }

        public static MerchandiseProto GetProtoById(string Id)
        {
            // A missing ID returns null rather than throwing, so callers must check the result.
            if (!protoDict.ContainsKey(Id))
            {
                return null;
            }
            return protoDict[Id];
        }
    }
