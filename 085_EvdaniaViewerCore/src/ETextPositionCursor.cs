/*
 * Declares an internal enum with three positions: left, right and centre.
 */
namespace Evdania.Viewer.Core
{
    internal enum ETextPositionCursor
    {
        Left,
        Right,
        Center
    }
}
