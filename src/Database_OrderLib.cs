/*
 * Unity component that keeps snack orders keyed by their ID.
 */
using System.Collections.Generic;
using UnityEngine;

public class Database_OrderLib : MonoBehaviour
{
    private Dictionary<long, DataRt_SnackOrder> _orders = 
        new Dictionary<long, DataRt_SnackOrder>();
    /// <summary>
    /// 增加订单
    /// </summary>
    /// <param name="newOrder"></param>
    /// <returns></returns>
    public bool AddOrder(DataRt_SnackOrder newOrder)
    {
        // Returns false and keeps the existing entry when an order with the same ID is already
        // present.
        if (!_orders.ContainsKey(newOrder.ID))
        {
            _orders.Add(newOrder.ID, newOrder);
            return true;
        }
        return false;
    }
}
