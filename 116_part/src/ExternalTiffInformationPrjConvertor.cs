/*
 * Hands caller-supplied geo key directory, double parameter and ASCII parameter buffers to the
 * base TIFF convertor. Init stores the pointers with their counts, and the three overridden
 * getters pass them back through out-pointers.
 */
using System.Runtime.InteropServices;
using PriveRo.SyvotroPlus.PlugIns.PluginGeneral.PrjConvertors.BaseTiffConvertor;

public class ExternalTiffInformationPrjConvertor : BaseTiffPrjConvertor
{
    private unsafe ushort* geoKeyDirectoriesValues;
    private ushort geoKeyDirectoriesSize;
    private unsafe double* geoDoubleParamsValues;
    private ushort geoDoubleParamsSize;
    private unsafe sbyte* geoAsciiParamsValues;
    private ushort geoAsciiParamsSize;

    /// <summary>
    /// The U1 marshalling returns the bool as a single byte. Each getter writes both outputs even
    /// when it reports failure.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    protected override unsafe bool GetGeoKeyDirectories(ushort* size, ushort** values)
    {
        *size = geoKeyDirectoriesSize;
        *values = geoKeyDirectoriesValues;
        // Success depends only on the pointer, so a non-null buffer with size 0 still returns
        // true.
        return *values != null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    protected override unsafe bool GetGeoDoubleParams(ushort* size, double** values)
    {
        *size = geoDoubleParamsSize;
        *values = geoDoubleParamsValues;
        return geoDoubleParamsValues != null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    protected override unsafe bool GetGeoAsciiParams(ushort* size, sbyte** values)
    {
        *size = geoAsciiParamsSize;
        *values = geoAsciiParamsValues;
        return *values != null;
    }

    public unsafe ExternalTiffInformationPrjConvertor()
    {
        // Until Init runs, every getter returns false with size 0.
        geoKeyDirectoriesValues = null;
        geoKeyDirectoriesSize = 0;
        geoDoubleParamsValues = null;
        geoDoubleParamsSize = 0;
        geoAsciiParamsValues = null;
        geoAsciiParamsSize = 0;
    }

    public unsafe void Init(ushort* geoKeyDirectoriesValues, ushort geoKeyDirectoriesSize, double* geoDoubleParamsValues, ushort geoDoubleParamsSize, sbyte* geoAsciiParamsValues, ushort geoAsciiParamsSize)
    {
        // Only the pointers are kept, not the data, so later reads see whatever the caller's
        // buffers hold then. Calling Init again replaces all six values.
        this.geoKeyDirectoriesValues = geoKeyDirectoriesValues;
        this.geoKeyDirectoriesSize = geoKeyDirectoriesSize;
        this.geoDoubleParamsValues = geoDoubleParamsValues;
        this.geoDoubleParamsSize = geoDoubleParamsSize;
        this.geoAsciiParamsValues = geoAsciiParamsValues;
        this.geoAsciiParamsSize = geoAsciiParamsSize;
    }
}
