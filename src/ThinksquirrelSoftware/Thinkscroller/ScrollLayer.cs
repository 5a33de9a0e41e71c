/*
 * Options for a scroll layer: the axes it moves on and nine anchor positions.
 */
namespace ThinksquirrelSoftware.Thinkscroller
{
    public enum ScrollConstraints { X, Y, XY };
    public enum ScrollLayerAlignment { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }
}
