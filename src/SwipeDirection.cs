/// <summary>
/// The directions of a swipe. Flags, so one swipe can report a horizontal and a vertical direction.
/// </summary>
[System.Flags]
public enum SwipeDirection
{
    none = 0,
    Left = 1,
    Right = 2,
    Up = 4,
    Down = 8
}
