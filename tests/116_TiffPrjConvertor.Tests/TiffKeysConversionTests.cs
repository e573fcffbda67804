using System;
using Xunit;

// GeoTIFF keys held in memory (116) turned into SYVOTRO systems by 088's base converter and its EPSG tables.
public unsafe class TiffKeysConversionTests
{
    // Key directory: version 1.1.0 and the key count, then id, location 0 (value in place), count 1, value.
    static ushort[] Keys(params ushort[] idValuePairs)
    {
        ushort[] keys = new ushort[4 + 2 * idValuePairs.Length];
        keys[0] = 1; keys[1] = 1; keys[3] = (ushort)(idValuePairs.Length / 2);
        for (int i = 0; i < idValuePairs.Length / 2; i++)
        {
            keys[4 + 4 * i] = idValuePairs[2 * i];
            keys[7 + 4 * i] = idValuePairs[2 * i + 1];
            keys[6 + 4 * i] = 1;
        }
        return keys;
    }

    static bool Convert(ushort[] keys)
    {
        ExternalTiffInformationPrjConvertor convertor = new ExternalTiffInformationPrjConvertor();
        fixed (ushort* k = keys)
        {
            convertor.Init(k, (ushort)keys.Length, null, 0, null, 0);
            return convertor.ConvertToSYVOTRO();
        }
    }

    [Fact]
    public void EpsgKeys_ResolveThroughTheTablesToTheNativeSystem()
    {
        // WGS 84 / UTM zone 31N and plain WGS 84 are found in the tables and made into native systems (stubs/SdeBridge).
        ExternalTiffInformationPrjConvertor convertor = new ExternalTiffInformationPrjConvertor();
        ushort[] keys = Keys(1024, 1, 3072, 32631);
        fixed (ushort* k = keys)
        {
            convertor.Init(k, (ushort)keys.Length, null, 0, null, 0);
            Assert.True(convertor.ConvertToSYVOTRO());
        }
        PriveRo.Syvotro.Core.SdeBridge.Projection projection = convertor.MProjection;
        Assert.Equal("WGS 84 / UTM zone 31N", projection.Name);
        Assert.Equal(new[] { 3.0, 0.0, 0.9996, 500000.0, 0.0 }, projection.Parameters.ConvertAll(p => Math.Round(p.Value, 9)));
        Assert.Equal(1.0, projection.Unit);
        Assert.Equal(6378137.0, convertor.MCoorSys.EquatorialRadius);
        Assert.Equal(298.257223563, convertor.MCoorSys.ReverseFlattening, 9);
        Assert.True(Convert(Keys(1024, 2, 2048, 4326)));
    }

    [Fact]
    public void UnknownSystemsAndMethods_AreRefusedBeforeTheNativeSystem()
    {
        Assert.False(new ExternalTiffInformationPrjConvertor().ConvertToSYVOTRO());    // no keys
        Assert.False(Convert(Keys(1024, 2, 2048, 4000)));                               // a geographic code the tables lack
        Assert.False(Convert(Keys(1024, 1, 3072, 3857)));                               // Pseudo-Mercator: a method SYVOTRO lacks
        Assert.False(Convert(Keys(1024, 1, 3072, 32767, 2048, 4326, 3075, 2)));        // user-defined, unknown transformation
    }
}
