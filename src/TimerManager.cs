/*
 * Frame-driven timer list. Each Register overload calls AddTimer, which builds a TimerEvent (key
 * defaults to the object's hash string, repeat count to 1) and appends it. onTick, called once per
 * frame, advances each timer and removes those reporting completion. GetTimer and UnRegister look
 * timers up by key with a linear scan.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class TimerManager
{
    private static readonly List<TimerEvent> timerList = new List<TimerEvent>();

    // 以帧为单位进行驱动
    public static void onTick()
    {
        for (int i = 0; i < timerList.Count; i++)
        {
            TimerEvent timer = timerList[i];
            //驱动工具
            if (timer.onTick())
            {
                // i-- offsets the shift after removal so the next timer is not skipped.
                if (timerList.Remove(timer))
                {
                    i--;
                }
            }
        }
    }
    //---------------------------------------------------

    public static TimerEvent GetTimer(string key)
    {
        for (int i = 0; i < timerList.Count; i++)
        {
            TimerEvent timer = timerList[i];
            if (timer.key == key)
            {
                return timer;
            }
        }
        return null;
    }

    public static TimerEvent Register(float interval, TimerCallBack callBack, params object[] objs)
    {
        return AddTimer(null, interval, 1, callBack, objs);
    }

    public static TimerEvent Register(float interval, int repeatCount, TimerCallBack callBack, params object[] objs)
    {
        return AddTimer(null, interval, repeatCount, callBack, objs);
    }

    public static TimerEvent Register(string key, float interval, TimerCallBack callBack, params object[] objs)
    {
        return AddTimer(key, interval, 1, callBack, objs);
    }

    public static TimerEvent Register(string key, float interval, int repeatCount, TimerCallBack callBack, params object[] objs)
    {
        return AddTimer(key, interval, repeatCount, callBack, objs);
    }

    private static TimerEvent AddTimer(string key, float interval, int repeatCount, TimerCallBack callBack, params object[] objs)
    {
        TimerEvent timer = new TimerEvent();
        // The key lets GetTimer and UnRegister find this timer later.
        timer.key = key == null ? timer.GetHashCode().ToString() : key; // 如果key == null 采用hash控件分配的地址
        timer.interval = interval;
        timer.repeatCount = repeatCount;
        timer.callBack = callBack;
        timer.paramObjs = objs;
        timerList.Add(timer);
        return timer;
    }

    //------------------------------------------------------- 

    public static void UnRegister(string key)
    {
        for (int i = 0; i < timerList.Count; i++)
        {
            TimerEvent timer = timerList[i];
            // Removes every timer with a matching key, not only the first.
            if (timer.key.Equals(key))
            {
                timerList.Remove(timer);
                i--;
            }
        }
    }

    public static void UnRegister()
    {
        timerList.Clear();
    }
}

#region TimerEvent

public class TimerEvent
{
    public string key = "";
    public float interval;
    public int repeatCount = 1; // 如果 = 0 永不停止
    public TimerCallBack callBack;
    public object[] paramObjs;

    private float curTimeSum;

    public bool onTick()
    {
        //deltaTime 计算时间是根据帧数来计算的
        curTimeSum += Time.deltaTime;
        //如果大于设置的间隔值
        if (curTimeSum >= interval)
        {
            // Time beyond the interval is discarded rather than carried into the next interval.
            curTimeSum = 0;
            // Example: repeatCount 2 fires, leaving 1, then fires again leaving 0 and returns
            // true. Starting at 0, it becomes -1, fires, and stays negative, so it never returns
            // true.
            if ((repeatCount--) > 0 || repeatCount < 0)
            {
                if (callBack != null)
                {

                    try
                    {
                        callBack(paramObjs);
                    }
                    catch (System.Exception e)
                    {
                        // A throwing callback is logged, and the countdown continues as usual.
                        Debug.Log(e);
                    }
                }
            }

            // 达到次数后移除
            if (repeatCount == 0)
            {
                return true;
            }
        }
        return false;
    }
}
#endregion
