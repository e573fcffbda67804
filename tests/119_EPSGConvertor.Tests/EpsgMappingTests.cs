using System;
using PriveRo.SyvotroPlus.PlugIns.PluginGeneral.PrjConvertors.EPSGConvertor;
using Xunit;

// EPSG and SYVOTRO codes through the mapping file that ships beside the converter.
public class EpsgMappingTests
{
    [Fact]
    public void SyvotroCodes_MapToEpsgByKindOfSystem()
    {
        EPSGPrjConvertor convertor = new EPSGPrjConvertor { SYVOTROCode = 6, UseGeoCoorSys = false };
        Assert.True(convertor.ConvertFromSYVOTRO());
        Assert.Equal(27700, convertor.EPSGCode);

        // The same code names another system when it is a geographic one.
        convertor = new EPSGPrjConvertor { SYVOTROCode = 4, UseGeoCoorSys = true };
        Assert.True(convertor.ConvertFromSYVOTRO());
        Assert.Equal(4277, convertor.EPSGCode);

        convertor = new EPSGPrjConvertor { SYVOTROCode = 40, UseGeoCoorSys = false };
        Assert.False(convertor.ConvertFromSYVOTRO());
    }

    [Fact]
    public void EpsgCodes_MapToSyvotroAndToTheNativeSystem()
    {
        // A projected code is found first; the native projection of its SYVOTRO code comes from stubs/SdeBridge.
        EPSGPrjConvertor convertor = new EPSGPrjConvertor { EPSGCode = 32632 };
        Assert.True(convertor.ConvertToSYVOTRO());
        Assert.Equal(2, convertor.SYVOTROCode);
        Assert.False(convertor.UseGeoCoorSys);
        Assert.Equal("WGS 84 / UTM zone 32N", convertor.MProjection.Name);

        convertor = new EPSGPrjConvertor { EPSGCode = 4258 };
        Assert.True(convertor.ConvertToSYVOTRO());
        Assert.Equal(2, convertor.SYVOTROCode);
        Assert.True(convertor.UseGeoCoorSys);
        Assert.Equal("ETRS89", convertor.MCoorSys.Name);

        // A code the mapping lacks fails before any native call.
        convertor = new EPSGPrjConvertor { EPSGCode = 3857 };
        Assert.False(convertor.ConvertToSYVOTRO());
    }

    [Fact]
    public void ObjectConvertor_LooksUpEachKindApart()
    {
        int code = -1;
        Assert.True(EpsgObjectConvertor.Instance.ConvertFromEpsgToSyvotro(EpsgObjectConvertor.ObjectType.LinearUnit, 9002, ref code));
        Assert.Equal(2, code);
        Assert.True(EpsgObjectConvertor.Instance.ConvertFromSyvotroToEpsg(EpsgObjectConvertor.ObjectType.Datum, 3, ref code));
        Assert.Equal(6171, code);
        Assert.False(EpsgObjectConvertor.Instance.ConvertFromEpsgToSyvotro(EpsgObjectConvertor.ObjectType.AngleUnit, 9001, ref code));
    }
}
