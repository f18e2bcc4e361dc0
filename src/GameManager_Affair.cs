/*
 * Models work items by type and state, with AffairLead pairing a waiter with a customer.
 * GameManager_Affair walks its affair list every frame and routes each affair through HandleAffair
 * by Type, where lead affairs are cast to AffairLead and marked going.
 */
using System.Collections.Generic;
using UnityEngine;

public class AffairBase
{
    public enum AffairType
    {
        lead,
        takeOrder,
        serveFood,
        takeMoney,
        leave
    }
    public enum AffairState
    {
        wating,
        going,
        done
    }
    protected AffairType type;
    public AffairType Type { get { return this.type; } }
    protected AffairState state;
    public AffairState State { get { return state; } set { this.state = value; } }
    protected List<GameObject> Actors;
    public System.Action callback;
    public void Update()
    {

    }
}
public class AffairLead : AffairBase
{
    private DataRt_Waiter leader;
    private DataRt_Customer customer;
    private Vector2 aimPos;
    public AffairLead(DataRt_Waiter leader, DataRt_Customer customer)
    {
        this.type = AffairType.lead;
        this.leader = leader;
        this.customer = customer;

    }
}
public class GameManager_Affair : MonoBehaviour
{
    private List<AffairBase> _affairList = new List<AffairBase>();

    public void AddAffair()
    {

    }

    // Update is called once per frame
    void Update()
    {
        foreach (var affair in _affairList)
        {
            HandleAffair(affair);
        }
    }

    private void HandleAffair(AffairBase affair)
    {
        // Dispatch relies on Type matching the runtime class: an affair typed lead that is not an
        // AffairLead throws InvalidCastException on this cast.
        if (affair.Type == AffairBase.AffairType.lead)
        {
            HandleAffair((AffairLead)affair);
        }
    }
    private void HandleAffair(AffairLead leadAffair)
    {
        leadAffair.State = AffairBase.AffairState.going;
        
    }
}
