// Stand-in for the drafting host's COM automation interop (the current release): the standard plot scales.
namespace Autodesk.AutoCAD.Interop.Common
{
    public enum AcPlotScale
    {
        acScaleToFit, ac1_128in_1ft, ac1_64in_1ft, ac1_32in_1ft, ac1_16in_1ft, ac3_32in_1ft, ac1_8in_1ft,
        ac3_16in_1ft, ac1_4in_1ft, ac3_8in_1ft, ac1_2in_1ft, ac3_4in_1ft, ac1in_1ft, ac3in_1ft, ac6in_1ft, ac1ft_1ft,
        ac1_1, ac1_2, ac1_4, ac1_8, ac1_10, ac1_16, ac1_20, ac1_30, ac1_40, ac1_50, ac1_100, ac2_1, ac4_1, ac8_1,
        ac10_1, ac100_1
    }
}
