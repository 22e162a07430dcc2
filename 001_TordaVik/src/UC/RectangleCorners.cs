/*
 * Bit flags for rectangle corners; All is 15, with every corner set.
 */
namespace TordaVik.UC
{
    public enum RectangleCorners
    {
        None = 0,
        TopLeft = 1,
        TopRight = 2,
        BottomLeft = 4,
        BottomRight = 8,
        All = TopLeft | TopRight | BottomLeft | BottomRight,
    }
}
