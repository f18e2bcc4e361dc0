/*
 * Runtime record of one snack order moving from waitingTake through cooking and serving to done,
 * plus the icon helper that shows it in the scene. Assigning State forwards the new state to the
 * icon helper when one is attached, and _time stamps the latest transition. Cooking advances
 * through UpdateCookProcess until progress reaches 1. Orders are reused: OnDestroy(false) clears
 * the fields and hides the icon, ResetData refills them, and OnDestroy(true) destroys the icon's
 * GameObject.
 */
using UnityEngine;
/// <summary>
/// 零食订单
/// </summary>
public class DataRt_SnackOrder
{
    //零食订单状态
    public enum OrderState
    {
        none,           //初始状态
        waitingTake,    //等待领单
        taking,         //领单
        waitingCook,    //等待烹饪
        cooking,        //正在烹饪
        waitingServe,   //等待服务
        beingServed,    //正在上菜
        served,         //已经上菜
        done            //订单完成
    }

    private long id;
    private float _time;
    private OrderState _state;

    //下订单的顾客
    private long _customerID;
    //零食本店面
    private long _barId;
    //烹饪进度
    private float _cookProgress;
    //零食ID
    private string _dishId;
    //零食等级
    private int _dishLevel;
    //折扣(0 -> 100)
    private int _discountPct;
    //座位号
    private int _seatNumber;
    //帮顾客取过菜的店小二
    private long _waiterID;
    //图标
    private Probe_Helper_Order _help_order;

    public long ID { get { return id; } }
    public long CustomerID { get { return _customerID; } }
    public int SeatNumber { get { return _seatNumber; } }
    public string DishID { get { return _dishId; } }
    public int DishLevel { get { return _dishLevel; } }
    public float CookProcess { get { return _cookProgress; } }
    /// <summary>
    /// Progress at or above 1 counts as done; UpdateCookProcess parks it at 1.1 once it crosses.
    /// </summary>
    public bool CookDone { get { return _cookProgress >= 1; } }
    public OrderState State { get { return _state; }
        set
        {
            _state = value;
            if (_help_order != null)
            {
                _help_order.OnSetOrderState(_state);
            }
        }
    }
    public Probe_Helper_Order OrderHelp { get { return _help_order; } }
    public long WaiterID {  get { return _waiterID; } set {  _waiterID = value; } }//帮顾客取过菜的店小二

    public DataRt_SnackOrder(long customer_id,
        long _barId,
        int _seatNumber,
        string foodID = "",
        int foodLevel = 0,
        int discountPct = 100
        )
    {
        this.id = Util_Normal.makeID();

        this._time = Time.time;
        this._state = OrderState.waitingTake;

        this._customerID = customer_id;
        this._barId = _barId;
        this._cookProgress = 0;
        this._seatNumber = _seatNumber;
        // -1 means no waiter is attached. ToBeReceivedByWaiter and ToBeServedByWaiter set it;
        // OnReceived and OnServed clear it.
        this._waiterID = -1;

        this._dishId = foodID;
        this._dishLevel = foodLevel;
        this._discountPct = discountPct;
    }

    /// <summary>
    /// 重置数据（回收时调用）
    /// </summary>
    /// <param name="_barId"></param>
    public void ResetData(
        long customer_id,
        long _barId,
        int _seatNumber,
        string foodID = "",
        int foodLevel = 0,
        int discountPct = 100
        )
    {
        // Mirrors the constructor field for field, so a reused order starts like a new one with a
        // fresh ID and timer.
        this.id = Util_Normal.makeID();

        this._time = Time.time;
        // Assigns the field directly, so the icon helper is not told about the reset state.
        this._state = OrderState.waitingTake;

        this._customerID = customer_id;
        this._barId = _barId;
        this._cookProgress = 0;
        this._seatNumber = _seatNumber;
        this._waiterID = -1;

        this._dishId = foodID;
        this._dishLevel = foodLevel;
        this._discountPct = discountPct;
    }

    public void SetSprite(Probe_Helper_Order orderHelp)
    {
        _help_order = orderHelp;
    }

    public void ShowSprite(bool isVisible)
    {
        if (_help_order != null)
        {
            _help_order.SetVisible(isVisible);
        }
    }

    /// <summary>
    /// 开始烹饪
    /// </summary>
    public void StartCook(Probe_Helper_Table stoveTable)
    {
        // Goes through the State setter so the icon updates; progress then restarts from 0.
        State = OrderState.cooking;
        _time = Time.time;
        _cookProgress = 0;
        // Only a stove table moves the icon to its cook position and sorting order, and that
        // branch needs the icon helper to be set.
        if (stoveTable.Type() == TableType.Stove)
        {
            _help_order.SetPos(stoveTable.GetCookPos());
            _help_order.SetSortingOrder(stoveTable.GetCookPosSortingOrder());
        }

    }

    public void OnServed()
    {
        // Reaches the same state as Served, but stamps Time.time and also releases the waiter.
        State = OrderState.served;
        _time = Time.time;
        _waiterID = -1;
    }


    /// <summary>
    /// 等待上菜
    /// </summary>
    public void WaitForServe()
    {
        State = DataRt_SnackOrder.OrderState.waitingServe;
        _time = Time.time;
    }

    /// <summary>
    /// 已经上菜
    /// </summary>
    public void Served()
    {
        State = DataRt_SnackOrder.OrderState.served;
        // Unlike the other transitions, this stamps Time.realtimeSinceStartup, which ignores
        // Time.timeScale and so can drift from the Time.time values stamped elsewhere.
        _time = Time.realtimeSinceStartup;
    }
    /// <summary>
    /// 烹饪时间
    /// </summary>
    public int CookTime()
    {
        // Looked up in GameManager.M_Database by dish id and level on each call.
        return GameManager.M_Database.GetCookTime(_dishId, _dishLevel);
 
    }

    /// <summary>
    /// 更新烹饪进度
    /// </summary>
    public bool UpdateCookProcess(float dP)
    {
        // Once done, further calls add nothing and OnCookOver does not run again.
        if (_cookProgress >= 1)
        {
            return true;
        }
        _cookProgress += dP;
        // Example: at 0.8 with dP 0.3 the sum 1.1 crosses 1, so progress is set to 1.1, OnCookOver
        // runs and the method returns true.
        if (_cookProgress >= 1)
        {
            _cookProgress = 1.1f;
            OnCookOver();
        }

        return CookDone;
    }

    private void OnCookOver()
    {
    }

    public void OnClick()
    {
    }

    /// <summary>
    /// 设置图标对象是否激活
    /// </summary>
    /// <param name="isActive"></param>
    public void SetRootActive(bool isActive)
    {
        // Uses OrderHelp directly, so the icon helper must be set first; SetPos, SetDishFlip and
        // SetSortingOrder have the same requirement.
        OrderHelp.gameObject.SetActive(isActive);
    }
    /// <summary>
    /// 设置位置
    /// </summary>
    /// <param name="newPos"></param>
    public void SetPos(Vector3 newPos)
    {
        OrderHelp.transform.position = newPos;
    }

    public void SetDishFlip(bool doFlip)
    {
        _help_order.FlipDish(doFlip);
    }

    /// <summary>
    /// 设置排序
    /// </summary>
    /// <param name="sortingOrder"></param>
    public void SetSortingOrder(int sortingOrder)
    {
        _help_order.SetSortingOrder(sortingOrder);
    }

    /// <summary>
    /// 设置领单服务员
    /// </summary>
    /// <param name="theWaiter"></param>
    public void ToBeReceivedByWaiter(DataRt_Waiter theWaiter)
    {
        _waiterID = theWaiter.ID;
    }

    /// <summary>
    /// 被领取
    /// </summary>
    public void OnReceived()
    {
        // Releases the waiter that was fetching this order.
        _waiterID = -1;
    }

    /// <summary>
    /// 设置上菜的服务员
    /// </summary>
    /// <param name="theWaiter"></param>
    public void ToBeServedByWaiter(DataRt_Waiter theWaiter)
    {
        _waiterID = theWaiter.ID;
    }

    /// <summary>
    /// 订单完成
    /// </summary>
    public void OnFinished()
    {
        State = OrderState.done;
    }

    public void OnDestroy(bool isReal = false)
    {
        if (isReal)
        {
            // Destroys only the icon's GameObject and leaves the order's fields untouched.
            Object.Destroy(OrderHelp.gameObject);
        }
        else
        {
            // Reset for reuse: an id, customer and seat of -1 mark the order as unused, while the
            // icon object is kept but hidden.
            id = -1;
            _time = 0;
            _state = DataRt_SnackOrder.OrderState.none;
        
            _customerID = -1;
            _seatNumber = -1;
            _waiterID = -1;
            _barId = -1;
            _cookProgress = 0;
            _help_order.SetVisible(false);

            _dishId = string.Empty;
            _dishLevel = 0;
            _discountPct = 100;
        }

    }
}
