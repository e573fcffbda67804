// Stand-in for the drafting host's COM automation interop (the current release): the rotation of a plot.
namespace Autodesk.AutoCAD.Interop.Common
{
    public enum AcPlotRotation
    {
        ac0degrees, ac90degrees, ac180degrees, ac270degrees
    }
}
