/*
 * Runtime chef record with an ID, an idle or working state, an optional scene role, and a cook
 * time that starts at 2. CookAnOrder and CookFinish switch the state and log the matching
 * animation cue, and SetPos moves the role's transform.
 */
using UnityEngine;
/// <summary>
/// 厨师（产出的实时数据）
/// </summary>
public class DataRt_Chef
{
    public enum ChefState
    {
        edle,
        working
    }

    private  long id; 
    //状态
    private ChefState _state;
    private Probe_Helper_Role _role;
    //烹饪速度
    private float _cookTime;
    //正在烹饪的订单
    private DataRt_SnackOrder curOrder;


    public DataRt_Chef()
    {
        this.id = Util_Normal.makeID();
        this._state = ChefState.edle;
        this._cookTime = 2;
    }

    public long ID
    {
        get { return id; }
    }

    public ChefState State
    {
        get { return _state; }
    }

    public Probe_Helper_Role Role
    {
        get { return _role; }
        set { _role = value; }
    }

    public void SetPos(Vector3 pos)
    {
        // With no role attached, the position is dropped.
        if (_role != null)
        {
            _role.transform.position = pos;
        }
    }

    /// <summary>
    /// 烹饪订单
    /// </summary>
    /// <param name="theOrder"></param>
    public void CookAnOrder(DataRt_SnackOrder theOrder)
    {
        // Only an idle chef switches to working; a call while already working changes nothing.
        if (_state == ChefState.edle)
        {
            _state = ChefState.working; 

            Debug.Log(string.Format("播个动画：chef {0} cook", id));
        }
    }

    /// <summary>
    /// 烹饪结束
    /// </summary>
    public void CookFinish()
    {
        // Returns to idle unconditionally, even if no cook was in progress.
        _state = ChefState.edle;

        Debug.Log(string.Format("播个动画：chef {0} edle", id));
    }
}
