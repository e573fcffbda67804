// Stand-in for the drafting host's COM automation interop (the release before the current one): the display options.
namespace ACADPrev
{
    public interface AcadPreferencesDisplay
    {
        bool LayoutShowPlotSetup { get; set; }
        bool LayoutCreateViewport { get; set; }
    }
}
