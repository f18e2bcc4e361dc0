/*
 * Bar template data with int-keyed tables for waiter and chef counts, speed percentages, table
 * counts and queue sizes, plus id lists for dishes, waiters, chefs and customers. Set fills
 * everything at once, and only ID and WaiterNum are exposed.
 */
using System.Collections.Generic;
using UnityEngine;

public class Database_Bar
{
    private string id;

    private string sceneId;

    private Dictionary<int, int> waiterNum;

    private Dictionary<int, int> waiterSpeedPct;

    private Dictionary<int, int> chefNum;

    /// <summary>
    /// This is the only table with float values; the waiter speed table holds ints.
    /// </summary>
    private Dictionary<int, float> cookSpeedPct;

    private Dictionary<int, int> tableNum;

    private Dictionary<int, int> customerQueueCount;

    private List<string> dishList;

    private List<string> waiterIds;

    private List<string> chefIds;

    private List<string> customerIds;

    private float initialCookSpeed;

    private float initialWaiterSpeed;

    public string ID { get { return id; } }
    public Dictionary<int, int> WaiterNum { get { return waiterNum; } }

    public void Set(
        string id,
        string sceneId,
        Dictionary<int, int> waiterNum,
        Dictionary<int, int> waiterSpeedPct,
        Dictionary<int, int> chefNum,
        Dictionary<int, float> cookSpeedPct,
        Dictionary<int, int> tableNum,
        Dictionary<int, int> customerQueueCount,
        List<string> dishList,
        List<string> waiterIds,
        List<string> chefIds,
        List<string> customerIds,
        float initialCookSpeed,
        float initialWaiterSpeed)
    {
        // Keeps the given dictionaries and lists by reference, so later changes by the caller show
        // through here. Until Set runs, every field is null.
        this.id = id;
        this.sceneId = sceneId;
        this.waiterNum = waiterNum;
        this.waiterSpeedPct = waiterSpeedPct;
        this.chefNum = chefNum;
        this.cookSpeedPct = cookSpeedPct;
        this.tableNum = tableNum;
        this.customerQueueCount = customerQueueCount;
        this.dishList = dishList;
        this.waiterIds = waiterIds;
        this.chefIds = chefIds;
        this.customerIds = customerIds;
        this.initialCookSpeed = initialCookSpeed;
        this.initialWaiterSpeed = initialWaiterSpeed;
    }

}
