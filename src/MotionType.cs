/// <summary>
/// Three motion values; ReceiveOrder is zero and so the default.
/// </summary>
public enum MotionType
{
        ReceiveOrder,
        BeginCook,
        CookOver,
}
