// Stand-in for Office (shared types)'s automation interop: the direction of text in a shape.
namespace Microsoft.Office.Core
{
    public enum MsoTextOrientation
    {
        msoTextOrientationHorizontal = 1, msoTextOrientationUpward = 2, msoTextOrientationDownward = 3
    }
}
