// Stand-in for the drafting host's COM automation interop (the current release): the display options.
namespace Autodesk.AutoCAD.Interop.Common
{
    public interface AcadPreferencesDisplay
    {
        bool LayoutShowPlotSetup { get; set; }
        bool LayoutCreateViewport { get; set; }
    }
}
