/*
 * Runtime state of one snack bar: seat, stove, waiter and queue limits, the completed order count,
 * per-table seat counts and the scene controller it drives. The constructor fixes the counts, and
 * only DealCount and Bar can be written from outside. The template is looked up by protoId through
 * GameManager's bar library whenever ProtoData is read.
 */
using System.Collections.Generic;
using UnityEngine;

public class DataRt_Bar
{
    private long id;

    private string protoId;
    /// <summary>
    /// 已完成的订单数
    /// </summary>
    private int dealCount;
    /// <summary>
    /// 座位总数
    /// </summary>
    private int seatNumTotal;
    /// <summary>
    /// 灶台总数
    /// </summary>
    private int stoveNumTotal;
    /// <summary>
    /// 店小二总数
    /// </summary>
    private int waiterNumTotal;
    /// <summary>
    /// 解锁的桌子数
    /// </summary>
    private int talbeNumUnlocked;

    /// <summary>
    /// 解锁的座位总数
    /// </summary>
    private int seatNumUnlocked;
    /// <summary>
    /// 解锁的灶台数量
    /// </summary>
    private int stoveNumUnlocked;

    /// <summary>
    /// 解锁的店小二总数
    /// </summary>
    private int waiterNumUnlocked;

    /// <summary>
    /// 允许排队的最大数量
    /// </summary>
    private int queueCustomerSizeMax;

    /// <summary>
    /// 店小二等级
    /// </summary>
    private int waiterLevel;

    /// <summary>
    /// 大厨等级
    /// </summary>
    private int chefLevel;

    /// <summary>
    /// 本店等级
    /// </summary>
    private int barLevel;

    /// <summary>
    /// 桌子-座位数量
    /// </summary>
    private Dictionary<int, int> tableSeatsNum = new Dictionary<int, int>();

    private Dictionary<string, int> dishLevel = new Dictionary<string, int>();

    /// <summary>
    /// 对应的输出场景
    /// </summary>
    private Contral_SnackBar _bar;

    /// <summary>
    /// Starting layout: four tables of four seats each in tableSeatsNum, one of two stoves
    /// unlocked, two of six waiters unlocked, and a queue limit of fifteen customers.
    /// </summary>
    public DataRt_Bar()
    {
        this.id = Util_Normal.makeID();
        seatNumTotal = 4;
        seatNumUnlocked = 12;
        stoveNumTotal = 2;
        stoveNumUnlocked = 1;
        waiterNumTotal = 6;
        waiterNumUnlocked = 2;
        queueCustomerSizeMax = 15;
        tableSeatsNum.Add(0, 4);
        tableSeatsNum.Add(1, 4);
        tableSeatsNum.Add(2, 4);
        tableSeatsNum.Add(3, 4);
    }

    public long ID
    {
        get { return id; }
    }

    public int SeatNumTotal
    {
        get { return seatNumTotal; }
    }

    public int SeatNumUnlocked
    {
        get { return seatNumUnlocked; }
    }

    public int StoveNumTotal
    {
        get { return stoveNumTotal; }
    }

    public int StoveNumUnlocked
    {
        get { return stoveNumUnlocked; }
    }

    public int WaiterNumTotal
    {
        get { return waiterNumTotal; }
    }

    public int WaiterNumUnlocked
    {
        get { return waiterNumUnlocked; }
    }

    public int QueueCustomerSizeMax
    {
        get { return queueCustomerSizeMax; }
    }

    /// <summary>
    /// Writable so callers can record completed orders; nothing in this class updates it.
    /// </summary>
    public int DealCount
    {
        get { return dealCount; }
        set { dealCount = value; }
    }

    /// <summary>
    /// Stays null until something assigns the scene controller.
    /// </summary>
    public Contral_SnackBar Bar
    {
        get { return _bar; }
        set { _bar = value; }
    }

    /// <summary>
    /// Not cached: each read goes through GameManager.M_Database.Lib_Bars, which returns null when
    /// protoId is not registered.
    /// </summary>
    public Database_Bar ProtoData
    {
        get
        {
            return GameManager.M_Database.Lib_Bars.GetProtoById(protoId);
        }
    }
}
