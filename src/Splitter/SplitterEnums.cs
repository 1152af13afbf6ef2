/*
 * Declares Direction and Docked, the same four sides in different member orders.
 */
namespace Splitter
{
    public enum Direction
    {
        Left,
        Right,
        Up,
        Down
    }

    public enum Docked
    {
        Up,
        Down,
        Left,
        Right
    }
}
