/*
 * EXIF orientation tag values 1 to 8, stored in one byte, with 0 for unknown.
 */
namespace BelveNex.Utilities.v11
{
    public enum ExifOrientations : byte
    {
        Unknown = 0,
        TopLeft = 1,
        TopRight = 2,
        BottomRight = 3,
        BottomLeft = 4,
        LeftTop = 5,
        RightTop = 6,
        RightBottom = 7,
        LeftBottom = 8,
    }
}
