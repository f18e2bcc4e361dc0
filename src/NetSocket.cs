/// <summary>
/// Socket states with explicit numbers: link states run 1 to 9, connect states 10 to 14, closed is
/// 15, and none is the zero default.
/// </summary>
public enum NetSocketState
{
    none = 0,
    link_test = 1,
    link_again = 2,
    link_fail_timeout = 3,
    link_fail_common = 4,
    link_fail_localerror = 5,
    link_fail_serverError = 6,
    link_fail_socketClosed = 7,
    link_fail_hostIsNull = 8,
    link_fail_portIsValid = 9,
    connect_success = 10,
    connect_error_common = 11,
    connect_error_serverClosed = 12,
    connect_error_timeout = 13,
    connect_error_netMiss = 14,
    closed = 15,
}

/// <summary>
/// Close reasons take implicit numbers from zero upward in listed order, so reordering changes
/// their values.
/// </summary>
public enum NetSocketCloseReason
{
    none ,
    reconnect,
    closegame,
    quitAccount,
    linkfail,
    connectfail,
}
