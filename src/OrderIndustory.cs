/*
 * Creates snack orders for customers of the Contral_SnackBar on the same GameObject and recycles
 * them through a pool of up to 100. ProductOrder picks a random unlocked dish, uses the bar's
 * current level for that dish and the customer's seat, and wires the order's sprite, state display
 * and click handler to the bar.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class OrderIndustory : MonoBehaviour
{
    private Contral_SnackBar _bar;
    public Contral_SnackBar Bar { get { return _bar; } set { this._bar = value; } }

    private const int sizeMax = 100;
    private Queue<DataRt_SnackOrder> _pool = new Queue<DataRt_SnackOrder>();

    public void InitIndustory()
    {
        _bar = gameObject.GetComponent<Contral_SnackBar>();

    }
    void Start()
    {

    }


    public DataRt_SnackOrder ProductOrder(DataRt_Customer theCustomer)
    {
        var orderDishId = GetDishIdByCustomer(theCustomer);
        var orderLevel = _bar.GetDishLevel(orderDishId);
        var orderDiscount = GetDiscountByCustomer(theCustomer);
        var orderSeat = theCustomer.SeatNumber;
        var dishProto = DishesLib.GetProtoById(orderDishId);
        DataRt_SnackOrder newOrder = null;
        // A pooled order is reset and shown again, while a new one gets a fresh order prefab under
        // this transform. Both paths then take the sprite for the dish level, so the sprite
        // matches the new data.
        if (this._pool.Count > 0)
        {
            newOrder = this._pool.Dequeue();
            newOrder.ResetData(theCustomer.ID, _bar.DataRtID, orderSeat, orderDishId, orderLevel, orderDiscount);
            newOrder.ShowSprite(true);
        }
        else
        {
            newOrder = new DataRt_SnackOrder(theCustomer.ID, _bar.DataRtID, orderSeat, orderDishId, orderLevel, orderDiscount);
            var orderObj = GameManager.M_Prefab.NewOrder(this.transform);
            orderObj.SetActive(true);
            newOrder.SetSprite(orderObj.GetComponent<Probe_Helper_Order>());
        }
        var theSprite = GameManager.M_SpriteAtlas.GetSprite("food", dishProto.GetSprite(orderLevel));
        newOrder.OrderHelp.SetSprite(theSprite);
        newOrder.OrderHelp.OnSetOrderState(newOrder.State);

        newOrder.OrderHelp.SetOnClick(() => { this.Bar.OnClearDishRemainByClick(newOrder); });
        return newOrder;
    }


    private string GetDishIdByCustomer(DataRt_Customer theCustomer)
    {

        var dishesUnlocked = Bar.DataRt.GetUnlockDishId();
        // The integer Random.Range excludes its upper bound, so each unlocked dish is equally
        // likely, but the unlocked list must not be empty.
        var index = Random.Range(0, dishesUnlocked.Count);
        return dishesUnlocked[index];
    }

    private int GetDiscountByCustomer(DataRt_Customer theCustomer)
    {
        return 100;
    }

    public void DestroyOrder(DataRt_SnackOrder theOrder, bool isReal = false)
    {
        theOrder.OnDestroy(isReal);
        // A non-real destroy pools the order. When the pool already holds 100, the order receives
        // OnDestroy(false) and then OnDestroy(true).
        if (!isReal)
        {
            if (this._pool.Count < OrderIndustory.sizeMax)
            {
                this._pool.Enqueue(theOrder);
            }
            else
            {
                theOrder.OnDestroy(true);
            }
        }
    }

}
