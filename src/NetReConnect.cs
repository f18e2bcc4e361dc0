/*
 * Decides whether and when to reconnect. Do_ReConnect proceeds only if the connection flagged a
 * lost server and no server-stop notice arrived. ReConnect allows one attempt per 7 seconds of
 * unscaled time; it reconnects, queues a C_NetReConnect message and clears the loss flag. The
 * return value tells whether an attempt was made.
 */
using UnityEngine;
using protobuf;

/**
 * 断线重连
 */
public class NetReConnect
{
    // 断掉的原因 - 服务器关闭
    private static bool _receiceServerMsg_ServerStop = false;

    private static float _cdMax = 7;
    private static float _cd = 0;

    public static void Notify_ReceiveMsg_ServerStop()
    {
        _receiceServerMsg_ServerStop = true;
    }

    private static void Clear_ReceiveMsg_ServerStop()
    {
        _receiceServerMsg_ServerStop = false;
    }

    public static bool Do_ReConnect()
    {
        var flagCanReConnect = NetHelper.Conn.Flag_SocketMissServer_ReConnect && !_receiceServerMsg_ServerStop;
        if (flagCanReConnect)
        {
            flagCanReConnect = ReConnect();
        }
        return flagCanReConnect;
    }

    private static bool ReConnect()
    {
        float t_cur = Time.unscaledTime;
        // _cd starts at 0, so the first attempt runs at once; an attempt at t=10 allows the next
        // at 17.
        if (t_cur >= _cd)
        {
            NetHelper.Conn.ReConnect();
            Send_Msg();
            _cd = t_cur + _cdMax;
            NetHelper.Conn.Flag_SocketMissServer_ReConnect = false;
            Debug.Log("重连真实动作");
            return true;
        }
        else
        {
            Debug.Log("重连冷却中..._cd=" + _cd + "  cur=" + t_cur);
            return false;
        }
    }


    public static void Clear()
    {
        Clear_ReceiveMsg_ServerStop();
        NetHelper.Conn.Flag_SocketMissServer_ReConnect = false;//每次重连都只走一遍
    }

    static void Send_Msg()
    {
        NetMsg msg = new NetMsg();
        msg.CNetReConnect = new C_NetReConnect();
        msg.CNetReConnect.PlayerId = 0;

        NetHelper.Send(msg);
        Debug.Log($"[断网重连] id={msg.CNetReConnect.PlayerId}");
    }
}
