/*
 * Builds the game's data tables. Init creates the instance libraries for customers, waiters and
 * bars, then loads thirteen static libraries from fixed paths. Read_Database_Bar parses an XML
 * file on disk into one Database_Bar per scene element and stores each in the bar library, so Init
 * must run first. TestRead then fetches the schoolGate record from that library and logs it.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class GameManager_Database : MonoBehaviour
{
    /// <summary>
    /// These stay null until Init runs, so the properties below return null before then and
    /// Read_Database_Bar has nowhere to store records.
    /// </summary>
    Database_CustomerLib _libCustomers;
    Database_WaiterLib _libWaiters;
    Database_BarLib _libBars;

    // Start is called before the first frame update
    void Start()
    {

    }

    /// <summary>
    /// The three libraries are created before loadDataXml, so they exist even if one of the static
    /// loads throws partway.
    /// </summary>
    public void Init()
    {
        _libCustomers = new Database_CustomerLib();
        _libWaiters = new Database_WaiterLib();
        _libBars = new Database_BarLib();

        loadDataXml();
    }

    /// <summary>
    /// The libraries load one after another in this fixed order; an exception from one skips every
    /// later load.
    /// </summary>
    static void loadDataXml()
    {
        string path = "Database/Game/Chefs";
        Debug.Log("路径：" + path);
        ChefLib.Load(path);

        path = "Database/Game/Customers";
        Debug.Log("路径：" + path);
        CustomerLib.Load(path);

        path = "Database/Game/Dishes";
        Debug.Log("路径：" + path);
        DishesLib.Load(path);

        path = "Database/Game/SpecialDishes";
        Debug.Log("路径：" + path);
        SpeDishesLib.Load(path);

        path = "Database/Game/Waiters";
        Debug.Log("路径：" + path);
        WaiterLib.Load(path);

        path = "Database/Game/Maps";
        Debug.Log("路径：" + path);
        MapLevelLib.Load(path);

        path = "Database/Achievement";
        Debug.Log("路径：" + path);
        AchievementLib.Load(path);

        path = "Database/OnEvents";
        Debug.Log("路径：" + path);
        OnEventLib.Load(path);

        path = "Database/Quests";
        Debug.Log("路径：" + path);
        QuestLib.Load(path);

        path = "Database/Reputation";
        Debug.Log("路径：" + path);
        RepuLib.Load(path);

        path = "Database/RoleConfig";
        Debug.Log("路径：" + path);
        RoleLib.Load(path);

        path = "Database/Shop";
        Debug.Log("路径：" + path);
        ShopLib.Load(path);

        path = "Database/String";
        Debug.Log("路径：" + path);
        StringLib.Load(path);
    }

    public Database_CustomerLib Lib_Customers { get { return _libCustomers; } }

    public Database_WaiterLib Lib_Waiters { get { return _libWaiters; } }

    public Database_BarLib Lib_Bars { get { return _libBars; } }

    /// <summary>
    /// Ignores both arguments and returns 5 for every dish and level.
    /// </summary>
    public int GetCookTime(string foodId, int level)
    {
        return 5;
    }

    /// <summary>
    /// 读取本地数据XML文件
    /// </summary>
    public void Read_Database_Bar()
    {
        // 获取本地data.xml文件路径
        string path = Application.dataPath + "/GameAssets/Database/Database_Bar.xml";
        // The path is built from Application.dataPath, so it points at a file in the project's
        // data folder on disk; XmlReader.Create throws if the file is not there.
        Debug.Log("路径：" + path);
        // 创建一个xml文档
        XmlDocument doc = new XmlDocument();
        // 创建一个xml流读取器配置类
        XmlReaderSettings settings = new XmlReaderSettings();
        // 将流读取器配置类属性 忽略注释设置为true
        settings.IgnoreComments = true;

        // 加载xml文档
        using XmlReader reader = XmlReader.Create(path, settings);
        // doc.Load consumes the whole reader, so everything below reads the in-memory document;
        // the settings drop XML comments, so they never show up as child nodes.
        doc.Load(reader);

        // 获取到根节点root的所有子节点xmlnodelist
        XmlNode xmlRoot = doc.SelectSingleNode("root");

        // Each scene element under root becomes one Database_Bar; SelectSingleNode returns null
        // when no top element is named root, and this call then throws.
        XmlNodeList sceneNode = xmlRoot.SelectNodes("scene");

        // 遍历各个scene
        foreach (XmlNode node in sceneNode)
        {
            // 创建一个读取类
            Database_Bar bar = new Database_Bar();
            string strId;
            string strSceneId;
            // These tables are keyed by level; Add throws ArgumentException if one group lists the
            // same level twice.
            Dictionary<int, int> serveLevels = new Dictionary<int, int>();
            Dictionary<int, int> serveSpeedLevels = new Dictionary<int, int>();
            Dictionary<int, int> chefLevels = new Dictionary<int, int>();
            Dictionary<int, float> chefSpeedLevels = new Dictionary<int, float>();
            Dictionary<int, int> advertiseLevels = new Dictionary<int, int>();
            Dictionary<int, int> queueLimitLevels = new Dictionary<int, int>();
            List<string> dishes = new List<string>();
            List<string> waiters = new List<string>();
            List<string> chefs = new List<string>();
            List<string> customers = new List<string>();

            float _initialCookSpeed;
            float _initialWaiterSpeed;
            // node["id"] is the first child element named id; a missing element gives null and
            // InnerText throws, so every element read here is required.
            strId = node["id"].InnerText;
            strSceneId = node["sceneId"].InnerText;

            // 获取readNode的servelevel节点下面的所有子节点
            XmlNodeList serverLevelNodes = node.SelectSingleNode("serveLevels").SelectNodes("Unit");
            // Each group element must exist and holds repeated Unit children; a group with no Unit
            // children simply leaves its table or list empty.
            XmlNodeList chefLevelNodes = node.SelectSingleNode("chefLevels").SelectNodes("Unit");
            XmlNodeList advertiseLevelNodes = node.SelectSingleNode("advertiseLevels").SelectNodes("Unit");
            XmlNodeList dishesNodes = node.SelectSingleNode("dishes").SelectNodes("Unit");
            XmlNodeList waitersNodes = node.SelectSingleNode("waiters").SelectNodes("Unit");
            XmlNodeList chefsNodes = node.SelectSingleNode("chefs").SelectNodes("Unit");
            XmlNodeList customersNodes = node.SelectSingleNode("customers").SelectNodes("Unit");

            // 遍历节点类
            foreach (XmlNode item in serverLevelNodes)
            {
                // Example: a Unit with level 2, waiterCount 3 and waiterSpeed 4 yields
                // serveLevels[2] = 3 and serveSpeedLevels[2] = 4; int.Parse throws on blank or
                // non-integer text.
                int level = int.Parse(item["level"].InnerText);
                int waiterCount = int.Parse(item["waiterCount"].InnerText);
                int waiterSpeed = int.Parse(item["waiterSpeed"].InnerText);
                serveLevels.Add(level, waiterCount);
                serveSpeedLevels.Add(level, waiterSpeed);
            }

            foreach (XmlNode item in chefLevelNodes)
            {
                int level = int.Parse(item["level"].InnerText);
                int chefCount = int.Parse(item["chefCount"].InnerText);
                int chefSpeed = int.Parse(item["chefSpeed"].InnerText);
                chefLevels.Add(level, chefCount);
                chefSpeedLevels.Add(level, chefSpeed);
            }

            foreach (XmlNode item in advertiseLevelNodes)
            {
                int level = int.Parse(item["level"].InnerText);
                int tableUnlock = int.Parse(item["tableUnlock"].InnerText);
                int queueLimit = int.Parse(item["queueLimit"].InnerText);
                // advertiseLevels maps each level to its tableUnlock value, and queueLimitLevels
                // maps the same level to its queueLimit.
                advertiseLevels.Add(level, tableUnlock);
                queueLimitLevels.Add(level, queueLimit);
            }

            // The id lists keep document order and keep duplicates.
            foreach (XmlNode item in dishesNodes)
            {
                dishes.Add(item["dishId"].InnerText);
            }

            foreach (XmlNode item in waitersNodes)
            {
                waiters.Add(item["waiterId"].InnerText);
            }

            foreach (XmlNode item in chefsNodes)
            {
                chefs.Add(item["chefId"].InnerText);
            }
            foreach (XmlNode item in customersNodes)
            {
                customers.Add(item["customerId"].InnerText);
            }

            // float.Parse uses the current culture, so the decimal separator these values need
            // depends on the device locale.
            _initialCookSpeed = float.Parse(node["initialCookSpeed"].InnerText);
            _initialWaiterSpeed = float.Parse(node["initialWaiterSpeed"].InnerText);
            // Every collection passed here was created in this iteration, so no two bars receive
            // the same dictionary or list instances.
            bar.Set(strId, strSceneId, serveLevels, serveSpeedLevels, chefLevels,
                chefSpeedLevels, advertiseLevels, queueLimitLevels,
                dishes, waiters, chefs, customers, _initialCookSpeed,
                _initialWaiterSpeed);

            // 装入类管理器中
            _libBars.AddProto(bar);
        }
    }

    /// <summary>
    /// 读取本地数据XML文件
    /// </summary>
    public void Read_Database_Dish()
    {
        // 获取本地data.xml文件路径
        string path = Application.dataPath + "/GameAssets/Database/Database_Dishes.xml";

        // 创建一个xml文档
        XmlDocument doc = new XmlDocument();
        // 创建一个xml流读取器配置类
        XmlReaderSettings settings = new XmlReaderSettings();
        // 将流读取器配置类属性 忽略注释设置为true
        settings.IgnoreComments = true;

        // 加载xml文档
        using XmlReader reader = XmlReader.Create(path, settings);
        doc.Load(reader);

        // 获取到根节点root
        XmlNode xmlRoot = doc.SelectSingleNode("root");
    }

    public void TestRead()
    {
        // Works only after Init and Read_Database_Bar; it looks up the scene with id schoolGate
        // and logs its id and the Count of its WaiterNum table.
        Database_Bar demo = _libBars.GetProtoById("schoolGate");
        Debug.Log("场景Id：" + demo.ID);
        Debug.Log("场景服务等级数目：" + demo.WaiterNum.Count);
    }
}
