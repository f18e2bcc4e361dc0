/**
 * 网络的数量信息
 */
public class NetTotalInfo
{
    public int mReceiveByteSize;

    public int mReceivePackageNum;

    public int mSendByteSize;

    public int mSendPackageNum;

    public long mSend_NewTime = 0;

    /// <summary>
    /// Static, so shared by every instance, unlike the per-instance counters above.
    /// </summary>
    public static float mFlag_mReceiveMsg_WaitingTime;
}
