// Stand-in for the file server explorer's batch plot framework: the options a print handler may offer.
// The handlers were written against several releases of the framework: each spelling they use is here.
namespace Connectivity.Explorer.BatchPlot
{
    public enum PrintHandlerCapabilities
    {
        LayoutsAndFloating, LayoutsOnly, FloatingOnly, PlotStyles, Color, Monochrome, Grayscale, HideLinetypes,
        PlotStampOn, PaperSources, Drawing, MULTI_COPIES, Scale, Orientation, Watermarking, Stamping, STAMP_FONT,
        WATERMARK_FONT, SelectExternalReferences, Paper, Templates, Layout, MultiPage,
        COLOR = Color, ORIENTATION = Orientation, SCALE_TO_PAPER = Scale, STAMP = Stamping, WATERMARK = Watermarking
    }
}
