/*
 * Holds the metadata that importers return and exporters accept. The base class keeps an extent
 * and an EPSG code; the raster variant adds grid size, a no-value marker and the cell layout, and
 * the vector variant adds a Z range and a point count. The raster variant is generic over the same
 * struct cell type used by the raster importer and exporter arrays. All properties are settable,
 * so objects built with a parameterless constructor can be filled in afterwards.
 */
namespace PriveRo.IsdCodecAPI.Common
{
    public abstract class DataInfo
    {
        public Extent Extent { get; set; }

        public int EPSGCode { get; set; }

        public DataInfo()
        {
            // -1 marks the EPSG code as unset; only the three-argument constructor sets a
            // different value.
            EPSGCode = -1;
        }

        public DataInfo(Extent extent)
        {
            Extent = extent;
            EPSGCode = -1;
        }

        public DataInfo(Extent extent, int epsg)
        {
            Extent = extent;
            EPSGCode = epsg;
        }

    }

    public sealed class RasterDataInfo<AttributeType> : DataInfo
        where AttributeType : struct
    {
        public uint Width { get; set; }

        public uint Height { get; set; }

        /// <summary>
        /// The cell value that stands for missing data, of the same type as the cell arrays.
        /// </summary>
        public AttributeType NoValue { get; set;}
        
        public RasterDataOrganization DataOrganization { get; set; }

    

        public RasterDataInfo()
        { }

        public RasterDataInfo(Extent extent, uint width, uint height, AttributeType noValue, RasterDataOrganization dataOrganization)
            : base(extent)
        {
            Width = width;
            Height = height;
            NoValue = noValue;
            DataOrganization = dataOrganization;
        }

        public RasterDataInfo(Extent extent, uint width, uint height, AttributeType noValue, RasterDataOrganization dataOrganization, int epsg)
            : base(extent, epsg)
        {
            Width = width;
            Height = height;
            NoValue = noValue;
            DataOrganization = dataOrganization;
        }
    }

    /// <summary>
    /// Describes raster cell order: whether cells are stored row by row or column by column, and
    /// which way indices run along each axis.
    /// </summary>
    public sealed class RasterDataOrganization
    {
        public RasterDataStorage DataStorage{ get; set; }

        public RasterDataOrientation RowOrientation { get; set; }

        public RasterDataOrientation ColumnOrientation { get; set; }



        public RasterDataOrganization()
        { }

        public RasterDataOrganization(RasterDataStorage ds, RasterDataOrientation ro, RasterDataOrientation co)
        {
            DataStorage = ds;
            RowOrientation = ro;
            ColumnOrientation = co;
        }
    }

    public sealed class VectorDataInfo : DataInfo
    {
        public double ZMin { get; set; }

        public double ZMax { get; set; }

        /// <summary>
        /// Unsigned 64-bit, so the count is never negative and can exceed the int range.
        /// </summary>
        public ulong CountPoints { get; set; }



        public VectorDataInfo()
        { }

        public VectorDataInfo(Extent extent, double zMin, double zMax, ulong count)
            : base(extent)
        {
            ZMin = zMin;
            ZMax = zMax;
            CountPoints = count;
        }

        public VectorDataInfo(Extent extent, double zMin, double zMax, ulong count, int epsg)
            : base(extent, epsg)
        {
            ZMin = zMin;
            ZMax = zMax;
            CountPoints = count;
        }
    }
}
