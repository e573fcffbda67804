// Stand-in for the file server client's batch plot library: orientation, colour and scale of a page.
// The handlers were written against several releases of this library: each spelling they use is here.
namespace Connectivity.Common.BatchPlot
{
    public class PageSetup
    {
        public enum SetupOrientation
        {
            Auto, PORTRAIT, LANDSCAPE, REV_PORTRAIT,
            Portrait = PORTRAIT, Landscape = LANDSCAPE
        }

        public enum SetupColor
        {
            Automatic, COLOR, BLACK_WHITE, Grayscale, STYLE_SHEET, PLOTOPTION_COLOR,
            Color = COLOR, COLORFUL = COLOR, BlackWhite = BLACK_WHITE, Monochrome = BLACK_WHITE,
            Selected = STYLE_SHEET, PlotStyle = STYLE_SHEET
        }

        public enum SetupScale
        {
            FIT_TO_PAGE, ACTUAL_SIZE, CUSTOM, STD_1_1, STD_1_2, STD_1_4, STD_1_8, STD_1_10, STD_1_16, STD_1_20,
            STD_1_30, STD_1_40, STD_1_50, STD_1_100, STD_2_1, STD_4_1, STD_8_1, STD_10_1, STD_100_1,
            ScaleToFit = FIT_TO_PAGE, FIT_TO_PAPER = FIT_TO_PAGE, AdjustToFit = FIT_TO_PAGE, ShrinkToFit = ACTUAL_SIZE,
            Scale1to1 = STD_1_1, Scale1to2 = STD_1_2, Scale1to4 = STD_1_4, Scale1to8 = STD_1_8, Scale1to10 = STD_1_10,
            Scale1to16 = STD_1_16, Scale1to20 = STD_1_20, Scale1to30 = STD_1_30, Scale1to40 = STD_1_40,
            Scale1to50 = STD_1_50, Scale1to100 = STD_1_100, Scale2to1 = STD_2_1, Scale4to1 = STD_4_1,
            Scale8to1 = STD_8_1, Scale10to1 = STD_10_1, Scale100to1 = STD_100_1,
            Fit = FIT_TO_PAGE, One = STD_1_1, OneTo2 = STD_1_2, OneTo4 = STD_1_4, OneTo8 = STD_1_8, OneTo10 = STD_1_10,
            OneTo16 = STD_1_16, OneTo20 = STD_1_20, OneTo30 = STD_1_30, OneTo40 = STD_1_40, OneTo50 = STD_1_50,
            OneTo100 = STD_1_100, Two = STD_2_1, Four = STD_4_1, Eight = STD_8_1, Ten = STD_10_1, OneHundred = STD_100_1
        }

        public PageSetup()
        {
            ScalePercentage = 1.0;
        }

        public SetupOrientation Orientation { get; set; }
        public SetupColor Color { get; set; }
        public SetupScale Scale { get; set; }
        public double ScalePercentage { get; set; }
        public string PlotStyle { get; set; }
        public string SheetSize { get; set; }
    }
}
