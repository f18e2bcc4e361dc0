using System;
using System.Globalization;

public static class BigNum
{
    static readonly string[] units = { "K", "M", "B", "T" };

    /// <summary>
    /// Below 1,000 the plain digits; above, the amount in its largest unit of 1,000 (T for every
    /// larger power), cut to at most two decimals without trailing zeros.
    /// </summary>
    public static string ToLargeNum(long num)
    {
        if (num < 1000)
        {
            return num.ToString();
        }
        int unit = 0;
        long divisor = 1000;
        while (unit < units.Length - 1 && num / divisor >= 1000)
        {
            divisor *= 1000;
            unit++;
        }
        decimal value = Math.Floor((decimal)num * 100 / divisor) / 100;
        return value.ToString("0.##", CultureInfo.InvariantCulture) + units[unit];
    }
}
