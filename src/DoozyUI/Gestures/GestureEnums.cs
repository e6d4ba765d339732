/*
 * Declares gesture kinds and swipe directions; SimpleSwipe holds four directions and Swipe adds
 * the diagonals, both defaulting to None.
 */
namespace DoozyUI.Gestures
{
    public enum GestureType
    {
        Tap,
        LongTap,
        Swipe
    }

    public enum SimpleSwipe
    {
        None,
        Left,
        Right,
        Up,
        Down
    }

    public enum Swipe
    {
        None,
        UpLeft,
        Up,
        UpRight,
        Left,
        Right,
        DownLeft,
        Down,
        DownRight
    }
}
