// Stand-in for the drafting host's COM automation interop (the current release): the part of a layout that is plotted.
namespace Autodesk.AutoCAD.Interop.Common
{
    public enum AcPlotType
    {
        acDisplay, acExtents, acLimits, acView, acWindow, acLayout
    }
}
