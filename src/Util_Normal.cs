/*
 * Static helpers for sequential IDs, a sorting order derived from a y position, and the current
 * Unix time in seconds.
 */
using System;
using UnityEngine;


public class Util_Normal : MonoBehaviour
{
    private static long ID = 1;

    public static long makeID()
    {
        // Hands out 1, 2, 3 and so on up to Int64.MaxValue, then starts again at 1.
        if (ID < Int64.MaxValue)
        {
            return ID++;
        }
        else if (ID == Int64.MaxValue)
        {
            ID = 1;
            return Int64.MaxValue;
        }

        return 1;
    }

    public static int Y2SortingOrder(float y)
    {
         // Higher y gives a lower order; the cast truncates toward zero, so y = 2.345 gives -234
         // and y = -1.5 gives 150.
         return (int)(-y * 100);
    }

    /// <summary>
    /// 获取10位时间戳(秒)
    /// </summary>
    /// <returns></returns>
    public static long GetTimeStamp()
    {
        // Convert.ToInt64 rounds the fractional seconds to the nearest whole second.
        return Convert.ToInt64(
            (System.DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds);
    }
}
