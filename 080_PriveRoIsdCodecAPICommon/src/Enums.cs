/*
 * Enumerations for raster cell storage order and axis direction.
 */
namespace PriveRo.IsdCodecAPI.Common
{
    public enum RasterDataStorage
    {
        Row = 0,
        Column = 1,
    }

    public enum RasterDataOrientation
    {
        HighToLow = 0,
        LowToHigh = 1,
    }
}
