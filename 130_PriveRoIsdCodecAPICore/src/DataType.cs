/*
 * Lists the kinds of data the codec API distinguishes: vector or raster.
 */
namespace PriveRo.IsdCodecAPI.Core
{
    public enum DataType
    {
        Unknown,
        Vector,
        Raster
    }
}
