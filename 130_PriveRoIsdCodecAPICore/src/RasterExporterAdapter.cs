/*
 * Presents a typed IsdCodecAPI raster exporter as a Syvotro IRasterExporter. SetDataInfo
 * translates the Syvotro raster description into a RasterDataInfo of the same element type.
 * AddData unboxes object arrays of cells into typed arrays before passing them on.
 */
using PriveRo.Syvotro.Core.SdeBridge.IsdConverter.Converters.Raster;
using PriveRo.IsdCodecAPI.Common;
using PriveRo.Syvotro.Core.SdeBridge;

namespace PriveRo.IsdCodecAPI.Core
{
    sealed class RasterExporterAdapter<AttributeType> : ConverterAdapter, IRasterExporter where AttributeType : struct
    {
        public RasterExporterAdapter(IRasterExporter<AttributeType> exporter, SystemNet.ObjectsNetEnum type)
            : base(exporter, type)
        {
        }

        private IRasterExporter<AttributeType> Exporter
        {
            get { return converter as IRasterExporter<AttributeType>; }
        }

        public PriveRo.Syvotro.Core.SdeBridge.IsdConverter.Converters.Raster.RasterDataOrganization GetDataOrganization()
        {
            PriveRo.IsdCodecAPI.Common.RasterDataOrganization IsdCodecApiDataOrganization = Exporter.GetDataOrganization();
            PriveRo.Syvotro.Core.SdeBridge.IsdConverter.Converters.Raster.RasterDataOrganization syvotroDataOrganization = IsdCodecApiHelper.ToSyvotroRasterDataOrganization(IsdCodecApiDataOrganization);
            return syvotroDataOrganization;
        }

        /// <summary>
        /// Every value must be a boxed AttributeType, or the conversion throws.
        /// </summary>
        public bool AddData(object[] values)
        {
            AttributeType[] data = IsdCodecApiHelper.ToRasterData<AttributeType>(values);
            return Exporter.AddData(data);
        }

        /// <summary>
        /// A dataInfo that is not a Syvotro RasterDataInfo reaches the exporter as null. One whose
        /// DataType differs from this adapter's type throws IsdCodecApiException.
        /// </summary>
        public bool SetDataInfo(PriveRo.Syvotro.Core.SdeBridge.IsdConverter.Core.DataInfo dataInfo)
        {
            RasterDataInfo<AttributeType> apiInfo = null;
            PriveRo.Syvotro.Core.SdeBridge.IsdConverter.Converters.Raster.RasterDataInfo info =
                dataInfo as PriveRo.Syvotro.Core.SdeBridge.IsdConverter.Converters.Raster.RasterDataInfo;
            if (info != null)
            {
                if (info.DataType != type)
                {
                    throw new IsdCodecApiException("Wrong data type");
                }
                
                apiInfo = new RasterDataInfo<AttributeType>();

                int epsg = -1;
                // A coordinate system with no EPSG equivalent is not an error here: the exception
                // is dropped and EPSGCode stays -1.
                try
                {
                    IsdCodecApiHelper.GetEPSGCode(info.CoorSys, info.Projection, out epsg);
                }
                catch (IsdCodecApiException)
                {
                }

                apiInfo.EPSGCode = epsg;

                if (info.Extent != null)
                {
                    apiInfo.Extent = new Common.Extent(info.Extent.left, info.Extent.bottom, info.Extent.right, info.Extent.top);
                }

                apiInfo.Width = info.Width;
                apiInfo.Height = info.Height;
                object noValue = info.NoValue;
                // NoValue is copied only when its boxed type is exactly AttributeType, so a double
                // no-data value for a float raster leaves apiInfo.NoValue at its default.
                if (noValue != null && typeof(AttributeType) == noValue.GetType())
                {
                    apiInfo.NoValue = (AttributeType)info.NoValue;
                }
                apiInfo.DataOrganization = IsdCodecApiHelper.ToRasterDataOrganization(info.DataOrganization);
            }
            return Exporter.SetDataInfo(apiInfo);            
        }      
    }
}
