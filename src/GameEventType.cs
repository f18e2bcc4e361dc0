/// <summary>
/// Events dispatched through EventHelper; the network client raises all of them.
/// </summary>
public enum GameEventType
{
    ConnectResult,
    ServerPing,
    PlayerInit,
    SMailList,
    SMail,
    SMailDel,
}
