/*
 * Selects the axis plane a ViewExtentBox is locked to; None and Free leave it unlocked.
 */
namespace PriveRo.Syvotro.Common
{
    public enum Plane
    {
        None,
        XY,
        YZ,
        XZ,
        Free
    }
}
