/*
 * Spawns customers for the Contral_SnackBar on the same GameObject at the bar's arrival interval
 * while the bar's queue has room, and reuses recycled customers from a pool capped at 50.
 * InitIndustory must run first, because Update spawns nothing until it sets _bar. Each new or
 * reused customer is registered with the customer library and handed to the bar by ID.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CustomerIndustory : MonoBehaviour
{
    private float _timeInterval = 1.0f;
    private float _timeLastProduct;
    private Queue<DataRt_Customer> _pool = new Queue<DataRt_Customer>();
    private const int customerCabLimit = 50;

    private Contral_SnackBar _bar;
    public Contral_SnackBar Bar { get { return _bar; } }
    public void InitIndustory()
    {
        _bar = gameObject.GetComponent<Contral_SnackBar>();
        _timeLastProduct = Time.time;
    }

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // At most one customer spawns per frame. For example, with an interval of 3 and the last
        // spawn at 10.0, the next spawn comes on the first frame after 13.0.
        if (_bar != null && Time.time - _timeLastProduct > _bar.DataRt.CustomerComeInterval && !_bar.CustomerQueueIsFull())
        {
            var newCustomer = CreateCustomerRandomly();
            _bar.ReceiveACustomer(newCustomer.ID);
            _timeLastProduct = Time.time;
        }
    }

    public DataRt_Customer CreateCustomerRandomly()
    {
        DataRt_Customer res = null;
        // The integer Random.Range excludes its upper bound, so the index stays in range, but
        // CustomerList must not be empty.
        var index = Random.Range(0, _bar.DataRt.ProtoData.CustomerList.Count);
        var customerId = _bar.DataRt.ProtoData.CustomerList[index];

        if (this._pool.Count > 0)
        {
            res = this._pool.Dequeue();
            res.ResetData(customerId, _bar.DataRtID);
            res.Role.SetActive(true);
        }
        else
        {
            res = new DataRt_Customer(customerId, _bar.DataRtID);
            var roleObj = GameManager.M_Prefab.NewCustomer(res.ProtoData.Sprite);
            roleObj.transform.parent = this.transform;
            res.Role = roleObj.GetComponent<Probe_Helper_Role>();
            res.Role.transform.position = _bar.CustomerBornPos();
            var talkBox = GameManager.M_Prefab.NewOrderCanvas(res.Role.TransVisibleUI);
            talkBox.GetComponent<Canvas>().worldCamera = GameManager.MainCamera;
            res.Role.SetTalkBox(talkBox);
            roleObj.SetActive(true);

        }
        GameManager.M_Database.Lib_Customers.AddCustomer(res);
        return res;
    }

    public void DestroyCustomer(DataRt_Customer theCustomer)
    {
        // Recycled customers wait in the queue for CreateCustomerRandomly. Once 50 are queued,
        // further customers are destroyed instead.
        if (this._pool.Count < CustomerIndustory.customerCabLimit)
        {
            theCustomer.OnRecycle();
            this._pool.Enqueue(theCustomer);
        }
        else
        {
            theCustomer.OnDestroy();
        }
    }
}
