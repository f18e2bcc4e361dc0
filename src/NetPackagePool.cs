/*
 * Holds three NetPkg queues shared between threads: received server packages, outgoing packages
 * and inner socket-state notices. Each enqueue and clear locks that queue. NetHelper.Update locks
 * the same queue objects while draining.
 */
using System.Collections.Generic;

public class NetPackagePool
{
    public readonly Queue<NetPkg> mReceiveQueue = new Queue<NetPkg>();

    public readonly Queue<NetPkg> mSendQueue = new Queue<NetPkg>();

    public readonly Queue<NetPkg> mInnerQueue = new Queue<NetPkg>();

    public void AddToReceive(NetPkg pkg)
    {
        lock (mReceiveQueue)
        {
            mReceiveQueue.Enqueue(pkg);
        }
    }

    public void AddToSend(NetPkg pkg)
    {
        lock (mSendQueue)
        {
            mSendQueue.Enqueue(pkg);
        }
    }

    public void AddToInner(NetPkg pkg)
    {
        lock (mInnerQueue)
        {
            mInnerQueue.Enqueue(pkg);
        }
    }

    /// <summary>
    /// The locks are taken one after another, so the three queues are not cleared as one atomic
    /// step.
    /// </summary>
    public void Clear()
    {
        lock (mReceiveQueue)
        {
            mReceiveQueue.Clear();
        }
        lock (mSendQueue)
        {
            mSendQueue.Clear();
        }
        lock (mInnerQueue)
        {
            mInnerQueue.Clear();
        }
    }
}
