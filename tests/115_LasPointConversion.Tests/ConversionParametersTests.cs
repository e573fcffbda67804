using PriveRo.SyvotroPlus.PlugIns.Solvers.LasPointConversion.Base;
using Xunit;

public class ConversionParametersTests
{
    private static ConversionParameters Full()
    {
        ConversionParameters p = new ConversionParameters();
        p.CoordinateStorageParameters = new CoordinateStorageParametersNet(CoordinateStorageParametersNet.StorageType.Integer, 0.001, 0.001);
        p.ZAttributeStorageParameters = new AttributeStorageParametersNet(AttributeStorageParametersNet.StorageType.Integer, 0.001);
        p.IntensityAttributeStorageParameters = new AttributeStorageParametersNet(AttributeStorageParametersNet.StorageType.Original);
        p.ClassificationStorageParameters = new AttributeStorageParametersNet(AttributeStorageParametersNet.StorageType.Dictionary);
        p.GpsTimeStorageParameters = new AttributeStorageParametersNet(AttributeStorageParametersNet.StorageType.Float);
        p.RgbStorageParameters = new AttributeStorageParametersNet(AttributeStorageParametersNet.StorageType.Original);
        p.PointSourceIdStorageParameters = new AttributeStorageParametersNet(AttributeStorageParametersNet.StorageType.Integer);
        p.PackingParameters = new PackingParameters();
        return p;
    }

    [Fact]
    public void IsValidNeedsTheRequiredPartsEachValid()
    {
        // point source id is required but not checked; return number etc. may stay null
        Assert.True(Full().IsValid());

        ConversionParameters p = Full();
        p.PackingParameters = null;
        Assert.False(p.IsValid());

        p = Full();
        p.CoordinateStorageParameters.YPrecision = 0;
        Assert.False(p.IsValid());

        p = Full();
        p.GpsTimeStorageParameters = new AttributeStorageParametersNet(AttributeStorageParametersNet.StorageType.Integer);
        Assert.False(p.IsValid());
    }
}
