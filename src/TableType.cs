/// <summary>
/// What a Probe_Helper_Table is used for.
/// </summary>
public enum TableType
{
    Normal,
    Stove,
    ServeTable,
    OrderTable,
}
