/*
 * Heartbeat and latency tracking. While the connection is valid, Update sends a C_Ping carrying
 * wall-clock milliseconds once more than 3000 ms have passed. When SPing echoes that value,
 * Receive_ClientPing computes the round-trip time and keeps the last 15 samples with their
 * average. Echoes of older pings are ignored, since only the most recent send time matches.
 */
using System;
using System.Collections.Generic;
using protobuf;
using UnityEngine;

public class NetSendPing
{
    // 心跳数据包
    // 发送时长
    private static long mPing_LastSendTime = 0;

    // 发送间隔
    private static long mPing_SendCdMax = 3 * 1000;

    // 服务器响应时长
    private static int mPing_Value = 0;

    private static int PoolNum = 15;

    private static Queue<int> mPingQueue = new Queue<int>(PoolNum);
    private static int mPing_Average = 0;


    public static void Clear()
    {
        mPing_Value = 0;
        mPingQueue.Clear();
    }

    public static int GetPing()
    {
        // Example: a 1500 ms round trip is reported as 999.
        return Mathf.Clamp(mPing_Value, 0, 999);
    }
    /// <summary>
    /// 返回真实延时，不做截断
    /// </summary>
    public static int GetRealPing()
    {
        return mPing_Value;
    }
    public static int GetRealPing_Ave()
    {
        return mPing_Average;
    }

    // 返回值为ping
    public static int Receive_ClientPing(long t_last_realtimeSinceStartup)
    {
        if (mPing_LastSendTime == t_last_realtimeSinceStartup)
        {
            // 区分是不是不是最后一次心跳的

            // 计算延时
            mPing_Value = (int)(System.DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond - t_last_realtimeSinceStartup);

            // 记录延时数据
            if (mPingQueue.Count >= PoolNum)
            {
                mPingQueue.Dequeue();
            }
            mPingQueue.Enqueue(mPing_Value);
            mPing_Average = 0;
            foreach (var v in mPingQueue)
            {
                mPing_Average += v;
            }
            // Count is at least 1 because a sample was just added; samples 40, 60 and 81 average
            // to 60 by integer division.
            mPing_Average /= mPingQueue.Count;
        }
        return mPing_Value;
    }

    // 每帧执行
    public static void Update()
    {
        // 连接是否有效
        if (NetHelper.Conn.CheckState_Valid())
        {
            // 获得当前值
            long t_cur = System.DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;

            // mPing_LastSendTime starts at 0, so the first valid frame sends at once.
            if ((t_cur - mPing_LastSendTime) > mPing_SendCdMax)
            {
                // 记录时间
                mPing_LastSendTime = t_cur;
                // 发送心跳数据包
                NetMsg msg = new NetMsg();
                msg.CPing = new C_Ping();
                msg.CPing.ClientFlag = t_cur;

                // 提交到服务器
                NetHelper.Send(msg);
            }
        }
    }
}
