/// <summary>
/// Three alignment choices, Left, Right and Center, valued 0 to 2.
/// </summary>
public enum PadAlignment
{
    Left,
    Right,
    Center
}
