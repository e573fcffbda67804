/*
 * Gathers into one set of conversion settings the storage choice for coordinates, the storage
 * choice for each point attribute, and the packing choice. IsValid first requires the coordinate,
 * Z, intensity, classification, GPS time, RGB, point source id and packing settings to be
 * non-null. It then asks the coordinate setting and the Z, intensity, classification, GPS time and
 * RGB settings to validate themselves.
 */
namespace PriveRo.SyvotroPlus.PlugIns.Solvers.LasPointConversion.Base
{
    public class ConversionParameters
    {
        public CoordinateStorageParametersNet CoordinateStorageParameters { get; set; }

        public AttributeStorageParametersNet ZAttributeStorageParameters { get; set; }

        public AttributeStorageParametersNet IntensityAttributeStorageParameters { get; set; }

        public AttributeStorageParametersNet ClassificationStorageParameters { get; set; }

        public AttributeStorageParametersNet GpsTimeStorageParameters { get; set; }

        public AttributeStorageParametersNet RgbStorageParameters { get; set; }

        public AttributeStorageParametersNet PointSourceIdStorageParameters { get; set; }

        public AttributeStorageParametersNet ReturnNumberStorageParameters { get; set; }

        public AttributeStorageParametersNet NumberOfReturnsStorageParameters { get; set; }

        public AttributeStorageParametersNet ScanDirectionFlagStorageParameters { get; set; }

        public AttributeStorageParametersNet EdgeOfFlightLineStorageParameters { get; set; }

        public AttributeStorageParametersNet ScanAngleRankStorageParameters { get; set; }

        public AttributeStorageParametersNet UserDataStorageParameters { get; set; }

        public PackingParameters PackingParameters { get; set; }

        public bool IsValid()
        {
            // Returns false before any IsValid call, so none of the members used below is
            // dereferenced while null. Return number, number of returns, scan direction, edge of
            // flight line, scan angle and user data are not part of this check.
            if ((((((CoordinateStorageParameters == null) || (IntensityAttributeStorageParameters == null)) || ((ClassificationStorageParameters == null) || (GpsTimeStorageParameters == null))) || ((ZAttributeStorageParameters == null) || (RgbStorageParameters == null))) || ((PackingParameters == null) || (PointSourceIdStorageParameters == null))))
            { return false; }
            return ((((((CoordinateStorageParameters.IsValid() && ZAttributeStorageParameters.IsValid()) && IntensityAttributeStorageParameters.IsValid()) && ClassificationStorageParameters.IsValid()) && GpsTimeStorageParameters.IsValid()) && RgbStorageParameters.IsValid()));
        }
        
    }
}
