/*
 * Names the four corners and the center of an area, numbered from zero.
 */
namespace BelveNex.Utilities.v11
{
    public enum Corners
    {
        TopLeft = 0,
        TopRight,
        BottomRight,
        BottomLeft,
        Center
    }
}
