// Stand-in for the drafting host's COM automation interop (the release before the current one): the rotation of a plot.
namespace ACADPrev
{
    public enum AcPlotRotation
    {
        ac0degrees, ac90degrees, ac180degrees, ac270degrees
    }
}
