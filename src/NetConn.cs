/*
 * Manages one TcpClient link to a game server and tracks its progress through NetSocketState
 * values. ReConnect closes any current socket, clears the package pool and calls Connect, which
 * resolves the host, enters link_test and starts an asynchronous connect. CallBack_Connect then
 * starts a chain of asynchronous reads and marks the link connect_success, or records a link
 * failure and closes. Update, which adds Time.deltaTime on each call, fails a link still in
 * link_test after ten seconds, and while connected fails it when the socket drops or no data has
 * arrived for 25 seconds, setting Flag_SocketMissServer_ReConnect. State changes go into the pool
 * as inner packages, and link results are dispatched as GameEventType.ConnectResult.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

/// <summary>
/// \brief 网络Socket
/// </summary>
public class NetConn
{
    /// <summary>
    /// Running totals of bytes and packages sent and received, updated by receiveCallBack and
    /// ActionSend.
    /// </summary>
    private NetTotalInfo mInfo = new NetTotalInfo();
    /// <summary>
    /// Holds both the outgoing send queue read by ActionSend and the inner state packages;
    /// ReConnect clears it.
    /// </summary>
    private NetPackagePool pkgPool = new NetPackagePool();
    
 
    public NetPackagePool Pool
    {
        get { return pkgPool; }
    }

    /// <summary>
    /// Seconds a connect may stay in link_test before Update reports link_fail_timeout.
    /// </summary>
    private static float C_SOCKET_LINK_TIME = 10.0f;

    /// <summary>
    /// Seconds without received data allowed in connect_success before Update reports
    /// connect_error_timeout.
    /// </summary>
    private static float C_SOCKET_CONNECT_TIMEOUT = 25.0f;
 
    // 各种接受BUFF
    private readonly NetDataBuffer readBuffer = new NetDataBuffer();

    // IP地址
    private string mIP_Address;

    // 端口
    private int mIP_Port;

    // 服务器唯一ID(必须基于服务器ID，而不是IP地址或端口)
    private string mServer_ID;

    // 服务器名称
    private string mServer_Name;
      
    // 网络状况数据
    private NetSocketState mState;

    // Socket关闭原因
    private NetSocketCloseReason mCloseReason;
     
    // 连接日志
    private float mTime_Link;
  
    // 当前连接
    private TcpClient mSocket;
           
    // \brief SOCKET是否找到对面主机
    private bool mFlag_SocketMissServer_ReConnect = false;

    /// <summary>
    /// \brief SOCKET是否找到对面主机(主逻辑线程)
    /// </summary> 
    public bool Flag_SocketMissServer_ReConnect
    {
        get { return mFlag_SocketMissServer_ReConnect; }
        set { mFlag_SocketMissServer_ReConnect = value; }
    }

     
     
    /// <summary>
    /// \brief Socket状态
    /// </summary>
    public NetSocketState State
    {
        get { return mState; }
        set { mState = value; }
    }
   
    /// <summary>
    /// Read only by Connect, so a link that is already open keeps the old address until the next
    /// ReConnect.
    /// </summary>
    public void SetIP(string ip, int port)
    {
        mIP_Address = ip;
        mIP_Port = port;
    }

    public void SetServerID(string t_server_id, string t_server_name)
    {
        mServer_ID = t_server_id;
        mServer_Name = t_server_name;
    }
      
    public string GetServerID()
    {
        return mServer_ID;
    }
      
    /// <summary>
    /// \brief 获取连接 IP 地址.
    /// </summary>
    public string GetIP_Address
    {
        get { return mIP_Address; }
    }

    /// <summary>
    /// \brief 获取连接端口
    /// </summary>
    public int GetIP_Port
    {
        get { return mIP_Port; }
    }

    /// <summary>
    /// \brief 获取当前连接状态
    /// </summary>
    public NetSocketState GetState()
    {
        return State;
    }

    /// <summary>
    /// \brief 检查连接是否已经完成
    /// </summary>
    public bool CheckState_WaitingLinkingResult()
    {
        // False for none, link_test and closed, true for every other state, so connect_success and
        // any failure state count as a finished attempt.
        return (State != NetSocketState.none) &&
               (State != NetSocketState.link_test) &&			// link_test 用不到都 默认为连接完成
               (State != NetSocketState.closed);
    }

    /// <summary>
    /// \brief 检查连接是否有效
    /// </summary>
    public bool CheckState_Valid()
    {
        return (State == NetSocketState.connect_success);
    }

    /// <summary>
    /// \brief 检查网络连接状态, 如果状态既不是链接中也不是成功则返回true
    /// </summary>
    public bool CheckState_PlayLogin()
    {
        // True for every state except connect_success and link_test, including none and closed.
        if (State != NetSocketState.connect_success &&
            State != NetSocketState.link_test)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// \brief 检查连接是否正在连接中
    /// </summary>
    public bool CheckState_Linking()
    {
        if (State == NetSocketState.link_test)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// \brief 检查连接是否已经连接失败
    /// </summary>
    public bool CheckState_LinkError()
    {
        // Depends only on the last close reason, not on State, so it stays true after a failed
        // link until Connect resets the reason to none.
        return (mCloseReason == NetSocketCloseReason.linkfail);
    }

    /// <summary>
    /// \brief 获取连接时间
    /// </summary>
    public float GetInfo_LinkingTime()
    {
        return mTime_Link;
    }

    /// <summary>
    /// \brief 检查网络是否断开
    /// </summary>
    public bool CheckState_LinkingBad()
    {
        // Collects the link_fail states that Update, Connect and CallBack_Connect pass to
        // OnSocket_LinkError.
        bool bGoError = false;

        bGoError |= (State == NetSocketState.link_fail_timeout);		// 网络超时不可到达
        bGoError |= (State == NetSocketState.link_fail_common);		// 一般错误
        bGoError |= (State == NetSocketState.link_fail_localerror);	// 本地错误
        bGoError |= (State == NetSocketState.link_fail_serverError);	// 服务器错误
        bGoError |= (State == NetSocketState.link_fail_socketClosed);	// Socket关闭
        bGoError |= (State == NetSocketState.link_fail_hostIsNull);	// Host是空
        bGoError |= (State == NetSocketState.link_fail_portIsValid);	// Port错误


        // 建立过程中出错
        bool bDoError = (State == NetSocketState.closed && mCloseReason == NetSocketCloseReason.linkfail);

        // OnSocket_LinkError closes the socket right after setting the failure state, so the
        // lasting state is closed with reason linkfail, which the second test catches.
        return (bGoError | bDoError);
    }

    /// <summary>
    /// \brief 检查网络连接是否失败
    /// </summary>
    public bool CheckState_ConnectBad()
    {
        bool bGoError = false;

        bGoError |= (State == NetSocketState.connect_error_common);		// 一般错误
        bGoError |= (State == NetSocketState.connect_error_netMiss);	// 线路问题
        bGoError |= (State == NetSocketState.connect_error_serverClosed);		// 服务器主动关闭Socket
        bGoError |= (State == NetSocketState.connect_error_timeout);	// 超时


        // 连接过程中无法建立错误
        bool bDoError = (State == NetSocketState.closed && mCloseReason == NetSocketCloseReason.connectfail);

        // As with link failures, OnSocket_ConnectError leaves State closed with reason
        // connectfail, which the second test reports.
        return (bGoError | bDoError);
    }

    public void CloseSocket(NetSocketCloseReason t_reason)
    {
        // The reason is stored even when nothing else happens, so CheckState_LinkError and the
        // bad-state checks see the latest caller's reason.
        this.mCloseReason = t_reason;

        // Teardown runs once per open link; calling again on a closed or never opened connection
        // only updates the reason and clears ping data.
        if (State != NetSocketState.closed &&
            State != NetSocketState.none)
        {
            UnityEngine.Debug.Log("CloseSocket 执行开始");

            try
            {
                if (mSocket != null)
                {
                    mSocket.Close();
                    mSocket = null;
                }

            }
            catch (Exception ex)
            {
                UnityEngine.Debug.Log("CloseSocket 执行异常 ex=" + ex);
            }
            finally
            {
                // Clears the field even if Close throws, so later checks treat the link as gone.
                mSocket = null;
                UnityEngine.Debug.Log("CloseSocket 执行异常 finally mSocket = null");
            }

            // Only a close with reason closegame also calls Clear_Send.
            bool closeQuit = (mCloseReason == NetSocketCloseReason.closegame);

            if (closeQuit)
            {
                Clear_Send();
            }

            ClearReceive(closeQuit);

            mTime_Link = 0;     // 重新计算日志
            // Setting closed here is what lets Connect's guard accept the next attempt.
            State = NetSocketState.closed;

            UnityEngine.Debug.Log("CloseSocket 执行结束");
        }

        // Runs on every call, including when the socket was already closed.
        NetSendPing.Clear();    // 网络断开 Ping数据包计数及时间重新计算
    }

    /// <summary>
    /// \brief 网络状况更新
    /// </summary>
    public void Update()
    {
        // 记录未连接时间
        if (State == NetSocketState.link_test)
        {
            // For example, at 60 frames per second a connect that never completes fails after
            // about 600 frames, once the sum passes 10.
            mTime_Link += UnityEngine.Time.deltaTime;

            UnityEngine.Debug.Log("Socket连接进行中 : " + mTime_Link + " : " + C_SOCKET_LINK_TIME);

            if (mTime_Link > C_SOCKET_LINK_TIME)
            {
                // The error handler closes the socket, which resets mTime_Link to 0 and sets State
                // to closed, so the timeout fires once per attempt.
                OnSocket_LinkError(NetSocketState.link_fail_timeout, "LinkTimeOut");
            }

        }
        else
        {
            mTime_Link = 0;
        }



        // 如果在线，检查Socket有效性
        if (State == NetSocketState.connect_success)
        {
            // TcpClient.Connected reports the state as of the last I/O operation, so a dropped
            // link shows up here only after a read or write has failed.
            if (mSocket != null && !mSocket.Connected)
            {
                OnSocket_ConnectError(NetSocketState.connect_error_netMiss, "NetMiss");
                mFlag_SocketMissServer_ReConnect = true;
            }
        }



        // 如果在线,检查上次接受包时间(直接判断下线 同服务器断线重连)
        if (State == NetSocketState.connect_success)
        {
            // This counter is static on NetTotalInfo, so it is shared by every NetConn;
            // receiveCallBack resets it to 0 whenever bytes arrive.
            NetTotalInfo.mFlag_mReceiveMsg_WaitingTime += UnityEngine.Time.deltaTime;

            float test_time = C_SOCKET_CONNECT_TIMEOUT;

            if (NetTotalInfo.mFlag_mReceiveMsg_WaitingTime > test_time)
            {
                UnityEngine.Debug.Log("检测网络是否有效性[mInfo.mReceive_WaitTime]=" + NetTotalInfo.mFlag_mReceiveMsg_WaitingTime + "  test_time=" + test_time);

                // Reset before reporting so the next connection starts counting from zero.
                NetTotalInfo.mFlag_mReceiveMsg_WaitingTime = 0;
                OnSocket_ConnectError(NetSocketState.connect_error_timeout, "TimeOut");
                mFlag_SocketMissServer_ReConnect = true;
                return;
            }
        }
        else
        {
            // Kept at zero while not connected, so a new link gets the full 25 seconds.
            NetTotalInfo.mFlag_mReceiveMsg_WaitingTime = 0;
        }
    }

    /// <summary>
    /// \brief 连接Host
    /// </summary>
    public void ReConnect()
    {
        UnityEngine.Debug.Log("【网络开始连接】 GameManager_Net.ReConnect()");

        // Closing with reason reconnect sets State to closed so Connect proceeds, and a pending
        // callback of the old socket then finds a different mSocket and stops.
        CloseSocket(NetSocketCloseReason.reconnect);

        // Discards packages queued for the previous link.
        Pool.Clear();

        mFlag_SocketMissServer_ReConnect = false;

        Connect();
    }

    private void Connect()
    {
        // Connect starts only from none or closed; in any other state the call does nothing.
        if (State != NetSocketState.none && State != NetSocketState.closed)
        {

            return;
        }

        try
        {
            // A none reason marks this attempt as live; CallBack_Connect and receiveCallBack stop
            // acting once a close sets another reason.
            mCloseReason = NetSocketCloseReason.none;

            State = NetSocketState.link_test;
            mSocket = new TcpClient(AddressFamily.InterNetwork);
            mSocket.NoDelay = true;         // 开启直接发送功能 
            OnSocket_LinkTest(mIP_Address, mIP_Port);                                // 控制台日志

            UnityEngine.Debug.Log("Connect() mIP_Address=" + mIP_Address + " ; mIP_Port=" + mIP_Port);

            // Name resolution runs synchronously on the calling thread; a literal IP address
            // resolves to itself.
            IPAddress[] addr_ip_list = Dns.GetHostAddresses(mIP_Address);
            if (addr_ip_list == null || addr_ip_list.Length == 0)
            {
                UnityEngine.Debug.Log("Connect()  Faile = IPAddress is null");
                OnSocket_LinkError(NetSocketState.link_fail_common, "IPAddress is null");

                return;
            }

            for (int j = 0; j < addr_ip_list.Length; ++j)
            {
                UnityEngine.Debug.Log("IPAddress[" + (j + 1) + "/" + addr_ip_list.Length + "] : " + addr_ip_list[j]);   // 控制台日志
            }

            // Only the first resolved address is tried; the others are only logged.
            IPAddress addr_ip = addr_ip_list[0];

            UnityEngine.Debug.Log("Establishing Connection to " + addr_ip);

            // Passing mSocket as the async state lets CallBack_Connect tell this attempt apart
            // from a socket created by a later Connect.
            mSocket.BeginConnect(addr_ip, mIP_Port, new AsyncCallback(CallBack_Connect), mSocket);

        }
        catch (Exception ex)
        {
            UnityEngine.Debug.Log("Connect()  exception = " + ex.ToString());
            OnSocket_LinkError(NetSocketState.link_fail_common, ex.ToString());
        }
    }

    private void CallBack_Connect(IAsyncResult i_result)
    {
        // A connect whose socket ReConnect or the link timeout closes, or has replaced, ends here.
        if (i_result.AsyncState != mSocket || mCloseReason != NetSocketCloseReason.none)
        {
            return;
        }
        try
        {
            // EndConnect rethrows the connect error; the catches below map NetworkUnreachable to
            // link_fail_localerror, ConnectionRefused to link_fail_serverError, TimedOut to
            // link_fail_timeout and any other socket error to link_fail_common.
            mSocket.EndConnect(i_result);
            // The read chain is started before State becomes connect_success.
            this.StartReceive();                                     // 开始接受线程
            OnSocket_LinkSuccess();

            // State is connect_success here, set by OnSocket_LinkSuccess just above.
            EventHelper.Dispatch<NetSocketState>(GameEventType.ConnectResult, State);
        }
        catch (ObjectDisposedException ex)
        {
            OnSocket_LinkError(NetSocketState.link_fail_socketClosed, ex.ToString());
        }
        catch (SocketException ex)
        {
            if (ex.SocketErrorCode == SocketError.NetworkUnreachable)
            {
                OnSocket_LinkError(NetSocketState.link_fail_localerror, ex.ToString());
            }
            else if (ex.SocketErrorCode == SocketError.ConnectionRefused)
            {
                OnSocket_LinkError(NetSocketState.link_fail_serverError, ex.ToString());
            }
            else if (ex.SocketErrorCode == SocketError.TimedOut)
            {
                OnSocket_LinkError(NetSocketState.link_fail_timeout, ex.ToString());
            }
            else
            {
                OnSocket_LinkError(NetSocketState.link_fail_common, ex.ToString() + " code:" + ex.SocketErrorCode);
            }
        }
        catch (ArgumentNullException ex)
        {
            OnSocket_LinkError(NetSocketState.link_fail_hostIsNull, ex.ToString());
        }
        catch (ArgumentOutOfRangeException ex)
        {
            OnSocket_LinkError(NetSocketState.link_fail_portIsValid, ex.ToString());
        }
        catch (Exception ex)
        {
            // Any other exception is reported as link_fail_socketClosed.
            OnSocket_LinkError(NetSocketState.link_fail_socketClosed, ex.ToString());
        }
    }


    #region 连接状态相关
    /// <summary>
    /// \brief Socket本地连接
    /// </summary>
    private void OnSocket_LinkTest(string ip_address, int ip_port)
    {
        UnityEngine.Debug.Log("[SOCKET][Trigger]Link [" + mIP_Address + ":" + mIP_Port + "]");    // 屏显
     
        State = NetSocketState.link_test;

        // The state is wrapped as an inner package so game logic reading the pool learns of the
        // change in queue order.
        NetPkg t_pkg = NetPkg.CreateInner(State);
        Pool.AddToInner(t_pkg);        // 如果是连接正常，游戏内部处理逻辑，显示LOGO
    }

    private void OnSocket_LinkAgain()
    {
        UnityEngine.Debug.Log("[SOCKET][Trigger]Link Again");    // 屏显
     
        // link_again appears in none of the CheckState lists, so CheckState_WaitingLinkingResult
        // and CheckState_PlayLogin both return true for it.
        State = NetSocketState.link_again;

        NetPkg t_pkg = NetPkg.CreateInner(State);
        this.GetPool().AddToInner(t_pkg);        // 如果是连接正常，游戏内部处理逻辑，显示LOGO
    }
      
    private void OnSocket_LinkSuccess()
    {
        UnityEngine.Debug.Log("[SOCKET][Trigger]Link Success");                                        // 屏显
          
        State = NetSocketState.connect_success;

        NetPkg t_pkg = NetPkg.CreateInner(State);
        Pool.AddToInner(t_pkg);          // 如果是连接正常，游戏内部处理逻辑，显示LOGO
    }
          
    /// <summary>
    /// \brief 本地连接异常
    /// </summary>
    private void OnSocket_LinkError(NetSocketState t_state, string t_info)
    {
        UnityEngine.Debug.Log("[SOCKET][Trigger]Link Exception :" + t_info + "  t_state=" + t_state);       // 屏显

        // State is set first so the inner package carries the failure state; CloseSocket then
        // moves State to closed.
        State = t_state;

        NetPkg t_pkg = NetPkg.CreateInner(State);
        Pool.AddToInner(t_pkg);

        UnityEngine.Debug.Log("CloseSocket：：GameManager_Net.OnSocket_LinkError()");
        CloseSocket(NetSocketCloseReason.linkfail);

        // t_state is passed rather than State because State is already closed by now.
        EventHelper.Dispatch<NetSocketState>(GameEventType.ConnectResult, t_state);
    }

    /// <summary>
    /// \brief 远程连接异常
    /// </summary>
    private void OnSocket_ConnectError(NetSocketState t_state, string t_info)
    {
        UnityEngine.Debug.Log("[SOCKET][Trigger]Connect Exception :" + t_info);       // 屏显

        State = t_state;

        NetPkg t_pkg = NetPkg.CreateInner(State);
        Pool.AddToInner(t_pkg);
         
        UnityEngine.Debug.Log("CloseSocket：：GameManager_Net.OnSocket_ConnectError()");
        // Unlike a link failure, no ConnectResult event is dispatched here.
        CloseSocket(NetSocketCloseReason.connectfail);
    }
    #endregion

     

    #region Socket 接收相关

    private void ClearReceive(bool t_is_quit_game)
    {
        // CloseSocket calls this on every close, so bytes left from one link are not parsed with
        // the next.
        readBuffer.Clear();
    }

    // 接受线程(启动)
    private void StartReceive()
    {
        ReceiveSyn();
    }

    private void ReceiveSyn()
    {
        if (mSocket != null && mSocket.Connected )
        {
            // Reads at most the whole raw buffer; the callback starts the next read only after a
            // successful chunk, so one read is outstanding at a time, and mSocket as state lets
            // the callback ignore reads of a replaced socket.
            mSocket.GetStream().BeginRead(readBuffer.rawBuffer, 0, readBuffer.rawBuffer.Length, new AsyncCallback(receiveCallBack), mSocket);
        }
    }

    private void receiveCallBack(IAsyncResult result)
    {
        try
        {
            // A read completing for an old socket, or after Connected turned false, is ignored and
            // the chain ends.
            if (result.AsyncState == mSocket && mSocket.Connected)
            {
                int data_num = mSocket.GetStream().EndRead(result);

                // Zero bytes from EndRead means the server closed the connection.
                if (data_num == 0)
                {
                    UnityEngine.Debug.Log("[网络信息]：服务器关闭:Start_Receive_Syn_CallBack:data_num == 0");

                    OnSocket_ConnectError(NetSocketState.connect_error_serverClosed, "ServerClosed");
                }
                else if (data_num > 0)
                {
                    // copyToBuffer is given the count of raw bytes just read; readNetPkg returns
                    // how many packages it produced, which here only feeds the counters.
                    readBuffer.copyToBuffer(data_num);

                    int count = readBuffer.readNetPkg();

                    mInfo.mReceiveByteSize += data_num;
                    mInfo.mReceivePackageNum += count;


                    // Any received data restarts the 25-second silence check in Update.
                    NetTotalInfo.mFlag_mReceiveMsg_WaitingTime = 0;     // 记录是否有消息接受

                    ReceiveSyn();
                }
            }
        }
        catch (Exception ex)
        {
            UnityEngine.Debug.Log("Start_Receive_CallBack 网络出错停止读取:" + ex);
            // The link that nobody is closing can read no more: it is lost, as on a timeout.
            if (result.AsyncState == mSocket && mCloseReason == NetSocketCloseReason.none)
            {
                OnSocket_ConnectError(NetSocketState.connect_error_common, ex.ToString());
                mFlag_SocketMissServer_ReConnect = true;
            }
        }
    }

    #endregion
    #region Socket 发送相关

    // 发送线程(关闭)
    private void Clear_Send()
    {
        // Only logs; CloseSocket calls it when the reason is closegame.
        UnityEngine.Debug.Log("[发送线程调用]关闭网络发送线程：Clear_Send()");
    }

    // 发送线程(每帧调用)
    public void ActionSend()
    {
        try
        {
            // Packages stay queued until the link is connect_success.
            if (mSocket != null && mSocket.Connected && CheckState_Valid())
            {
                System.Collections.Generic.Queue<NetPkg> sendQueue = GetPool().mSendQueue;
                // 发送消息
                while (sendQueue.Count > 0)
                {

                    // The loop empties the whole queue in one call, writing each package
                    // synchronously on the calling thread.
                    NetPkg pkg = sendQueue.Dequeue();
                    int size = pkg.GetData().Length;
                    NetworkStream socketStream = mSocket.GetStream();
                    socketStream.Write(pkg.GetData(), 0, size);
                    socketStream.Flush();

                    // Counters grow only after a package's write returns without an exception.
                    mInfo.mSendByteSize += size;
                    mInfo.mSendPackageNum++;
                }
            }
        }
        catch (ThreadAbortException ex)
        {
            UnityEngine.Debug.Log("关闭网络发送：Action_Send()：Catch ThreadAbortException ex=" + ex);
            if (ex != null)
            {
                UnityEngine.Debug.Log(ex.ToString());
            }
        }
        catch (Exception ex)
        {
            UnityEngine.Debug.Log("关闭网络发送：Action_Send()：Catch Exception ex=" + ex);
            if (ex != null)
            {
                UnityEngine.Debug.Log(ex.ToString());
            }
        }
    }
    #endregion


    public NetPackagePool GetPool()
    {
        // Returns the same pool as the Pool property.
        return this.Pool;
    }
}
