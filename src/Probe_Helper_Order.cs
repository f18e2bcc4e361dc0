/*
 * Drives one order marker in the world: which of its dish, tableware, order and pot sprites show,
 * plus their sprites, sorting, position, effect node and click callback. OnSetOrderState (by order
 * state) and SetMotionNode (by motion step) write the same renderers, so whichever ran last
 * decides what is visible.
 */
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// 订单探针辅助脚本.
/// </summary>
public class Probe_Helper_Order : MonoBehaviour
{
    // 可显示内容
    [SerializeField]
    GameObject node_Visible;

    // 可显示内容
    [SerializeField]
    GameObject node_Model;

    // 可显示内容
    [SerializeField]
    GameObject node_Effect;

    //菜品
    [SerializeField]
    SpriteRenderer dish;
    
    //餐具
    [SerializeField]
    SpriteRenderer dishRaiment;

    //订单
    [SerializeField]
    SpriteRenderer order;

    //制作中的锅
    [SerializeField]
    SpriteRenderer frame;

    /// <summary>
    /// Set only through SetOnClick; while it is still null, OnMouseUpAsButton skips the call.
    /// </summary>
    [SerializeField]
    UnityAction OnClick;
    
    //=== 方法 Start == 

    // 显示隐藏主节点
    public void SetVisible(bool isVisible){
        node_Visible.SetActive(isVisible);
    }

    /// <summary>
    /// Each state turns only some renderers on or off and leaves the rest as they were, so the
    /// result depends on earlier calls: waitingCook and the cooking group leave dishRaiment as it
    /// was, done leaves order as it was, and frame is never touched here.
    /// </summary>
    public void OnSetOrderState(DataRt_SnackOrder.OrderState state) {
        switch(state){
            case DataRt_SnackOrder.OrderState.waitingTake:{
                dish.gameObject.SetActive(false);
                order.gameObject.SetActive(false);
                dishRaiment.gameObject.SetActive(false);
                break;
            }
            case DataRt_SnackOrder.OrderState.waitingCook:{
                dish.gameObject.SetActive(false);
                order.gameObject.SetActive(true);
                break;
            }
            case DataRt_SnackOrder.OrderState.done:{
                dish.gameObject.SetActive(false);
                dishRaiment.gameObject.SetActive(true);
                break;
            }
            case DataRt_SnackOrder.OrderState.cooking:
            case DataRt_SnackOrder.OrderState.waitingServe:
            case DataRt_SnackOrder.OrderState.served:{
                dish.gameObject.SetActive(true);
                order.gameObject.SetActive(false);
                break;
            }
        }
    }

    // 设置订单展示节点[已弃用]
    public void SetSortingOrder(int sortingOrder){
        // Passing true includes inactive children, so hidden sprites already carry the order when
        // they are shown later.
        foreach(SpriteRenderer child in node_Model.GetComponentsInChildren<SpriteRenderer>(true)) {
            child.sortingOrder = sortingOrder;
        }
        // The Food sprite under frame is set one higher so it draws over the pot; for example 10
        // gives Food 11. frame needs a child named Food with a SpriteRenderer.
        frame.transform.Find("Food").GetComponent<SpriteRenderer>().sortingOrder = sortingOrder+1;
    }

    // 设置订单位置
    public void SetPos(Vector3 newPos){
        this.transform.position = newPos;
    }
    

    //设置菜谱展示
    public void SetSprite(Sprite dishSprite) {
        dish.sprite = dishSprite;
    }

    /// <summary>
    /// ReceiveOrder and BeginCook give the same result: only the pot shows, with the dish sprite on
    /// its Food child. CookOver hides the pot and shows the dish with that sprite. Other motion
    /// types change nothing.
    /// </summary>
    public void SetMotionNode(MotionType motionType, Sprite dishSprite) {
        switch(motionType){
            case MotionType.ReceiveOrder:{
                dish.gameObject.SetActive(false);
                order.gameObject.SetActive(false);
                dishRaiment.gameObject.SetActive(false);
                frame.gameObject.SetActive(true);
                frame.transform.Find("Food").GetComponent<SpriteRenderer>().sprite = dishSprite;
                break;
            }
            case MotionType.BeginCook:{
                dish.gameObject.SetActive(false);
                order.gameObject.SetActive(false);
                dishRaiment.gameObject.SetActive(false);
                frame.gameObject.SetActive(true);
                frame.transform.Find("Food").GetComponent<SpriteRenderer>().sprite = dishSprite;
                break;
            }
            case MotionType.CookOver:{
                dish.gameObject.SetActive(true);
                order.gameObject.SetActive(false);
                dishRaiment.gameObject.SetActive(false);
                frame.gameObject.SetActive(false);
                SetSprite(dishSprite);
                break;
            }
        }
    }

    // 特效表现
    public void ShowEffect(bool isVisible = true){
        node_Effect.SetActive(isVisible);
    }

    /// <summary>
    /// Unity calls this when the mouse is released over the same collider it was pressed on, so
    /// clicks need a collider on this object.
    /// </summary>
    public void OnMouseUpAsButton(){
        if(OnClick != null) {
            OnClick();
        }
    }

    public void SetOnClick(UnityAction clickCall) {
            OnClick = clickCall;
    }

    public void FlipDish(bool doFlip) {
        dish.flipX = doFlip;
    }
    //=== 方法 End == 
}
