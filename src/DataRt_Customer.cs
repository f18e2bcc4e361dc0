/*
 * Runtime state of one customer in a bar: identity, template id, lifecycle state, seat, placed
 * order and the scene role that shows it. Setting State also stamps the game time, which
 * IsMealDone measures against. The seating methods are OnGotoSeat, OnArriveSeat, OnMakeOrder and
 * OnMyOrderReceived, and the talk box is wired to the bar controller found through MapLevelLib.
 * Objects are reused: OnRecycle hides the role, ResetData refills the fields, and OnDestroy
 * removes the role's GameObject.
 */
using UnityEngine;

public class DataRt_Customer
{ 
    public enum CustomerState
    {
        none,
        inLine,
        sittingIn,
        waitingToOrder,
        waitingForFood,
        havingMeal,
        done,
    }

    private long id;
    private string _protoId;//--------------------ProtoData可通过protoId动态获取 

    //顾客状态
    private CustomerState _state;
    /// <summary>
    /// Holds the Time.time value from the last State assignment; IsMealDone compares against it.
    /// </summary>
    private float _time;
    //愤怒时间
    private int _angryTime;
    //就餐时间(单位秒)
    private int _timeHaveMeal;
    //角色
    private Probe_Helper_Role _role;
    //所在座位编号
    private int _seatNumber;
    //所属本店
    private long _barId;
    //所下订单号
    private long _orderID;

    public DataRt_Customer(string protoId, long _barId)
    {
        id = Util_Normal.makeID();
        this._protoId = protoId;
        this._barId = _barId;
        _state = CustomerState.none;
        // A meal lasts 4 seconds, and a seat of -1 means no seat has been assigned yet.
        _timeHaveMeal = 4;
        _seatNumber = -1;
    }

    /// <summary>
    /// 重置数据（回收时调用）
    /// </summary>
    /// <param name="protoId"></param>
    /// <param name="_barId"></param>
    public void ResetData(string protoId, long _barId)
    {
        // Issues a new ID on reuse. Seat number and order ID keep their previous values, and Role
        // must already be set.
        id = Util_Normal.makeID();
        this._protoId = protoId;
        this._barId = _barId;
        _state = CustomerState.none;
        Role.SetActive(true);
    }

    public long ID
    {
        get { return id; }
    }

    public CustomerProto ProtoData
    {
        get
        {
            return CustomerLib.GetProtoById(_protoId);
        }
    }
    /// <summary>
    /// 顾客状态
    /// </summary>
    public CustomerState State
    {
        set
        {
            _state = value;
            // Every assignment, even to the same state, restarts the timer used by IsMealDone.
            _time = Time.time;
        }
        get { return _state; }
    }
    /// <summary>
    /// 角色 
    /// </summary>
    public Probe_Helper_Role Role
    {
        get { return _role; }
        set { _role = value; }
    }

    public long OrderID
    {
        get { return _orderID; }
    }

    /// <summary>
    /// 所在座位编号
    /// </summary>
    public int SeatNumber
    {
        get
        {
            return _seatNumber;
        }
    }

    public void OnRecycle()
    {
        // Hides rather than destroys, keeping the role for ResetData to reactivate.
        Role.SetActive(false);
    }

    /// <summary>
    /// 实际销毁
    /// </summary>
    public void OnDestroy()
    {

        UnityEngine.Object.Destroy(Role.gameObject);
    }
    /// <summary>
    /// 就坐（回调 => 坐下 => 状态改变）
    /// </summary>
    /// <param name="seatIndex"></param>
    public void OnGotoSeat(int seatIndex)
    {
        _seatNumber = seatIndex;
        // Only records the seat and starts walking; the state changes later, in OnArriveSeat.
        Role.Walk();
    }
    /// <summary>
    /// 设置座位号
    /// </summary>
    /// <param name="seatIndex"></param>
    public void SetSeatNumber(int seatIndex)
    {
        _seatNumber = seatIndex;
    }
    /// <summary>
    /// 来到座位
    /// </summary>
    public void OnArriveSeat()
    {
        Role.SitDown();
        // Goes through the State setter so the wait timer starts from arrival.
        State = CustomerState.waitingToOrder;
    }
    /// <summary>
    /// 点单
    /// </summary>
    /// <param name="theOrder"></param>
    public void OnMakeOrder(DataRt_SnackOrder theOrder)
    {
        _orderID = theOrder.ID;
        ShowOrderBox(true);
        SetTalkBoxByOrder(theOrder);
    }

    /// <summary>
    /// 设置订单
    /// </summary>
    /// <param name="theOrder"></param>
    public void SetOrder(DataRt_SnackOrder theOrder)
    {
        // Stores only the ID, without showing or configuring the talk box as OnMakeOrder does.
        _orderID = theOrder.ID;
    }
    
    /// <summary>
    /// 订单被接收
    /// </summary>
    public void OnMyOrderReceived()
    {
        ShowOrderBox(false); 
    }

    /// <summary>
    /// 获得头顶标记位置
    /// </summary>
    /// <returns></returns>
    public Vector3 GetTalkBoxPos()
    {
        if (Role != null)
        {
            return Role.GetTalkBoxPos();
        }
        // Falls back to the origin when no role is attached; GetSortingOrder likewise falls back
        // to 0.
        return Vector3.zero;
    }

    public int GetSortingOrder()
    {
        if (Role != null)
        {
            return Role.GetSortingLayer();
        }
        return 0;
    }

    /// <summary>
    /// 是否吃完
    /// </summary>
    /// <returns></returns>
    public bool IsMealDone()
    {
        // The comparison is strict: with havingMeal set at 10.0 s, this is false at 14.0 s and
        // true at 14.1 s.
        if (State == CustomerState.havingMeal &&
            Time.time - _time > _timeHaveMeal)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 显示订单信息
    /// </summary>
    /// <param name="isVisible"></param>
    public void ShowOrderBox(bool isVisible)
    {
        if (Role != null)
        {
            Role.ShowTalkBox(isVisible);
        }
    }

    /// <summary>
    /// 设置头顶说话框的外观
    /// </summary>
    /// <param name="theOrder"></param>
    private void SetTalkBoxByOrder(DataRt_SnackOrder theOrder)
    {
        // The click callback captures this bar record and the order, so a later click on the talk
        // box hands the order to the bar controller. Nothing is wired when the role, the bar
        // record or its controller is missing.
        MapLevelRt dataBar = MapLevelLib.GetRtById(_barId);
        if (Role != null && dataBar != null && dataBar.Bar != null)
        {
            Role.SetTalkBoxDetail(theOrder, () => {
                dataBar.Bar.OnReceiveOrderByClick(theOrder);
            });
        }
    }
}
