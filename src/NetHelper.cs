/*
 * Static link between game code and the connection. Send turns a protobuf NetMsg into a NetPkg,
 * puts it on the pool's send queue and triggers sending. Update, run each frame, drives the
 * connection, flushes sends and drains the receive queue under its lock. Distribute routes each
 * package: server messages become game events, and inner socket-state packages become log lines.
 * When a message sets pause (SPlayerInit), the remaining received packages stay queued until
 * ResumeMsgDistribute; the inner queue is drained every frame.
 */
using System.Collections.Generic;
using Google.Protobuf;

using protobuf;
using UnityEngine;


public class NetHelper
{
    /// <summary>
    /// One shared connection; NetDataBuffer, NetReConnect and NetSendPing all reach the pool and
    /// socket through it.
    /// </summary>
    public static NetConn Conn { get; } = new NetConn();

    /// <summary>
    /// Set by Update when a dispatched message requests a pause; while true the receive queue is
    /// not touched across frames, and only ResumeMsgDistribute clears it.
    /// </summary>
    static bool _pauseMsgDistribute = false;
    public static void ResumeMsgDistribute()
    {
        _pauseMsgDistribute = false;
    }

    /// <summary>
    /// 发送消息
    /// </summary>
    public static void Send(IMessage msg)
    {
        // The cast requires msg to be a protobuf NetMsg; heartbeat sends are left out of the log.
        if (((NetMsg)msg).DataCase != NetMsg.DataOneofCase.CPing)
        {
            Debug.Log($"【发送消息】{msg}");
        }
        // 将消息压入通讯管道中进行分发
        NetPkg pkg = NetPkg.CreateSend (msg);
        // The pool locks the send queue, so this may be called while the network thread reads it.
        Conn.Pool.AddToSend (pkg);
        
        // 初始化发送具体行为
        Conn.ActionSend();
    }

    /// <summary>
    /// 逻辑返回信息
    /// </summary>
    public static void Update()
    {
        Conn.Update();
        Conn.ActionSend();  // 发送线程(每帧调用): 连接建立前压入的消息在连上后发出

        // 逻辑事件分发
        // _pauseMsgDistribute 用于网络断开重连的时候拦截协议，等待服务器下发初始化后再恢复，如果不拦截的话，客户端可能会先收到其他协议报错
        if (_pauseMsgDistribute == false)
        {
            Queue<NetPkg> queue = Conn.Pool.mReceiveQueue;
            // The lock is held for the whole drain, including event handlers, so AddToReceive on
            // the network thread blocks until dispatch finishes.
            lock (queue)
            {
                bool pause = false;
                while (queue.Count > 0)
                {
                    NetPkg pkg = queue.Dequeue();
                    Distribute(pkg, ref pause);
                    if (pause) // 协议分发后拦截后续的分发
                    {
                        _pauseMsgDistribute = true;
                        // Packages after the pausing one stay in the queue and are dispatched on
                        // the first Update after ResumeMsgDistribute.
                        break;
                    }
                }
            }
        }

        // 内部类型处理
        {
            Queue<NetPkg> queue = Conn.Pool.mInnerQueue;
            lock (queue)
            {
                // Distribute may write pause here, but the value is ignored, so inner state
                // packages never halt this loop.
                bool pause = false;
                while (queue.Count > 0)
                {
                    NetPkg pkg = queue.Dequeue();
                    Distribute(pkg, ref pause);
                }
            }
        }
    }

    /// <summary>
    /// 分发
    /// </summary>
    static void Distribute(NetPkg pkg, ref bool pause)
    {
        // Packages of type client_server match no case and are dropped without action.
        switch (pkg.GetMsgType())
        {
            case NetMsgType.inner_socket:
                {
                    CallBackInner(pkg.GetSocketState(), ref pause);
                    break;
                }
            case NetMsgType.server_client:
                {
                    DistributeServer(pkg.GetMessage(), ref pause);
                    break;
                }
        }
    }

    /// <summary>
    /// 分发服务器消息
    /// </summary>
    static void DistributeServer(IMessage iMessage, ref bool pause)
    {
        if (iMessage == null) return;

        protobuf.NetMsg message = (protobuf.NetMsg)iMessage;

        if (message.DataCase != NetMsg.DataOneofCase.SPing)
        {
            Debug.Log($"【接收消息】{message}");
        }

        // The echoed ClientFlag goes to NetSendPing to compute latency before the ServerPing event
        // is dispatched.
        if (message.DataCase == NetMsg.DataOneofCase.SPing)
            NetSendPing.Receive_ClientPing(message.SPing.ClientFlag);


        // Message cases not listed here are logged above but raise no event.
        switch(message.DataCase)
        {
            case NetMsg.DataOneofCase.SPing:
                {
                    EventHelper.Dispatch(GameEventType.ServerPing, message.SPing);
                }
                break;
            // Handlers for PlayerInit run first; the pause then stops every later received
            // package, in this frame and after, until resumed.
            case NetMsg.DataOneofCase.SPlayerInit:
                {
                    EventHelper.Dispatch(GameEventType.PlayerInit, message.SPlayerInit);
                    pause = true; // 首次拦截
                }
                break;
            case NetMsg.DataOneofCase.SMailList:
                {
                    EventHelper.Dispatch(GameEventType.SMailList, message.SMailList);
                }
                break;
            case NetMsg.DataOneofCase.SMail:
                {
                    EventHelper.Dispatch(GameEventType.SMail, message.SMail);
                }
                break;
            case NetMsg.DataOneofCase.SMailDel:
                {
                    EventHelper.Dispatch(GameEventType.SMailDel, message.SMailDel);
                }
                break;
        }
    }

    /// <summary>
    /// Only logs the socket state; nothing here changes connection state or sets pause.
    /// </summary>
    static void CallBackInner(NetSocketState socketState, ref bool pause)
    {
        switch (socketState)
        {
            case NetSocketState.link_test:
                {
                    Debug.Log("[SOCKET][MsgDeal] link test.");
                    break;
                }
            case NetSocketState.link_again:
                {
                    Debug.Log("[SOCKET][MsgDeal] link again.");
                    break;
                }
            case NetSocketState.connect_success:
                {
                    Debug.Log("[SOCKET][MsgDeal] link success.");
                    break;
                }
            case NetSocketState.link_fail_common:
                {
                    Debug.Log("[SOCKET][MsgDeal] link error : common.");
                    break;
                }
            case NetSocketState.link_fail_hostIsNull:
                {
                    Debug.Log("[SOCKET][MsgDeal] link error : host is null.");
                    break;
                }
            case NetSocketState.link_fail_localerror:
                {
                    Debug.Log("[SOCKET][MsgDeal] link error : local network is null.");
                    break;
                }
            case NetSocketState.link_fail_portIsValid:
                {
                    Debug.Log("[SOCKET][MsgDeal] link error : port is valid.");
                    break;
                }
            case NetSocketState.link_fail_serverError:
                {
                    Debug.Log("[SOCKET][MsgDeal] link error : server refused.");
                    break;
                }
            case NetSocketState.link_fail_socketClosed:
                {
                    Debug.Log("[SOCKET][MsgDeal] link error : socket closed.");
                    break;
                }
            case NetSocketState.link_fail_timeout:
                {
                    Debug.Log("[SOCKET][MsgDeal] link error : timeout.");
                    break;
                }
            case NetSocketState.connect_error_common:
                {
                    Debug.Log("[SOCKET][MsgDeal] connect error : common.");
                    break;
                }

            case NetSocketState.connect_error_serverClosed:
                {
                    Debug.Log("[SOCKET][MsgDeal] connect error : server closed.");
                    break;
                }
            case NetSocketState.connect_error_timeout:
                {
                    Debug.Log("[SOCKET][MsgDeal] connect error : timeout.");
                    break;
                }
        }
    }

}
