/// <summary>
/// Which way the role model turns.
/// </summary>
public enum RotateState
{
    Left,
    Right
}
