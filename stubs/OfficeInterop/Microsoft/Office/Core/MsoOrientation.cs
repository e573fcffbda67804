// Stand-in for Office (shared types)'s automation interop: the orientation of slides.
namespace Microsoft.Office.Core
{
    public enum MsoOrientation
    {
        msoOrientationMixed = -2, msoOrientationHorizontal = 1, msoOrientationVertical = 2
    }
}
