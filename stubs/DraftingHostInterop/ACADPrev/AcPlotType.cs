// Stand-in for the drafting host's COM automation interop (the release before the current one): the part of a layout that is plotted.
namespace ACADPrev
{
    public enum AcPlotType
    {
        acDisplay, acExtents, acLimits, acView, acWindow, acLayout
    }
}
