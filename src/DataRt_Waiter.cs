/*
 * Runtime waiter record holding an ID, a task state, the current order and the scene role that
 * walks between tables. State changes only through SetState and ClearCurTask, and movement speed
 * is applied to the role's WayFinding component.
 */
using UnityEngine;

/// <summary>
/// 服务员（产出的实时数据）
/// </summary>
public class DataRt_Waiter
{
    public enum WaiterState
    {
        edle,           //空闲
        takingOrder,    //领单中
        takingDish,     //去取菜
        servingDish,    //上菜中
        cleaningSeat    //清理座位中
    }

    private long id;

    private WaiterState _state;

    //移动速度
    private float _speed;

    private Probe_Helper_Role _role;

    //服务员正在进行的订单
    private DataRt_SnackOrder curOrder;

    private Contral_SnackBar snackBar;

    public DataRt_Waiter()
    {
        this.id = Util_Normal.makeID();
        this._state = WaiterState.edle;
        this._speed = 2;
    }

    public long ID
    {
        get { return id; }
    }

    public WaiterState State
    {
        get { return _state; }
    }

    public Probe_Helper_Role Role
    {
        get { return _role; }
        set { _role = value; }
    }

    public DataRt_SnackOrder Order { get { return curOrder; } set { curOrder = value; } }

    public int SortingOrder
    {
        get
        {
            // Reads the role directly, so the role must be assigned first.
            return _role.GetSortingLayer();
        }
    }


    public void SetState(WaiterState _state)
    {
        this._state = _state;
    }
  
    /// <summary>
    /// 清除当前任务
    /// </summary>
    public void ClearCurTask()
    {
        // Returns to idle, drops the order and makes the role stand; the order itself is not
        // modified.
        _state = WaiterState.edle; 
        curOrder = null;
        _role.Stand(); 
    }

    /// <summary>
    /// 设置移动速度
    /// </summary>
    /// <param name="speed"></param>
    public void SetSpeed(float speed)
    {
        // Passes the speed straight to WayFinding without storing it in _speed; the role must
        // carry a WayFinding component.
        _role.GetComponent<WayFinding>().SetSpeed(speed); 
    }
}
