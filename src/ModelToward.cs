/// <summary>
/// Two facing directions; Right is listed first, so it is the default value.
/// </summary>
public enum ModelToward
{
    Right,
    Left
}
