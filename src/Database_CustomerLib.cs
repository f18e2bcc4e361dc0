/*
 * Registry of runtime customers keyed by their ID.
 */
using System.Collections.Generic;
/// <summary>
/// 顾客库
/// </summary>
public class Database_CustomerLib
{
    public void AddCustomer(DataRt_Customer newCustomer)
    {
        // A customer whose ID is already present is ignored.
        if (!_customers.ContainsKey(newCustomer.ID))
        {
            _customers.Add(newCustomer.ID, newCustomer);
        }
    }

    public DataRt_Customer GetCustomer(long id)
    {
        if (_customers.ContainsKey(id))
        {
            return _customers[id];
        }
        return null;
    }

    public void DelCustomer(long id)
    {
        if (_customers.ContainsKey(id))
        {
            DataRt_Customer customer = _customers[id];
            // Only removes the entry; the customer's role and GameObject are not touched.
            _customers.Remove(id);
        }
    }

    private Dictionary<long, DataRt_Customer> _customers = new Dictionary<long, DataRt_Customer>();
}
