// Stand-in for the drafting host's COM automation interop (the release before the current one): a layout and its plot settings.
namespace ACADPrev
{
    public interface AcadLayout
    {
        string Name { get; }
        string ConfigName { get; set; }
        string CanonicalMediaName { get; set; }
        AcPlotRotation PlotRotation { get; set; }
        AcPlotType PlotType { get; set; }
        bool CenterPlot { get; set; }
        bool UseStandardScale { get; set; }
        AcPlotScale StandardScale { get; set; }
        string StyleSheet { get; set; }
        bool PlotWithPlotStyles { get; set; }
        void RefreshPlotDeviceInfo();
        object GetPlotDeviceNames();
        object GetPlotStyleTableNames();
    }
}
