/*
 * Registry of runtime waiters and chefs, each in its own dictionary keyed by ID. Adding a
 * duplicate ID is ignored, and unknown IDs return null.
 */
using System.Collections.Generic;

/// <summary>
/// 服务员库
/// </summary>
public class Database_WaiterLib
{
    public void AddWaiter(DataRt_Waiter newWaiter)
    {
        if (!_waiters.ContainsKey(newWaiter.ID))
        {
            _waiters.Add(newWaiter.ID, newWaiter);
        }
    }

    public DataRt_Waiter GetWaiter(long id)
    {
        if (_waiters.ContainsKey(id))
        {
            return _waiters[id];
        }
        return null;
    }

    public void AddChef(DataRt_Chef newChef)
    {
        if (!_chefs.ContainsKey(newChef.ID))
        {
            _chefs.Add(newChef.ID, newChef);
        }
    }

    public DataRt_Chef GetChef(long id)
    {
        if (_chefs.ContainsKey(id))
        {
            return _chefs[id];
        }
        return null;
    }
   
    private Dictionary<long, DataRt_Waiter> _waiters  = new Dictionary<long, DataRt_Waiter>() ;
    /// <summary>
    /// Waiters and chefs live in separate maps, so GetWaiter never returns a chef.
    /// </summary>
    private Dictionary<long, DataRt_Chef> _chefs = new Dictionary<long, DataRt_Chef>();
}
