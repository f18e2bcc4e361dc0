/// <summary>
/// Message kinds with explicit numbers; none is zero, the default value.
/// </summary>
public enum NetMsgType
{
    none = 0,
    inner_socket = 1,
    server_client = 2,
    client_server = 3,
}
