/*
 * Presents a typed IsdCodecAPI raster importer as a Syvotro IRasterImporter. Data blocks from
 * GetFirstData and GetNextData are boxed into object arrays. GetDataInfo rebuilds the raster
 * description in Syvotro types and tags it with the data type this adapter was created with.
 */
using PriveRo.Syvotro.Core.SdeBridge;
using PriveRo.Syvotro.Core.SdeBridge.IsdConverter.Converters.Raster;
using PriveRo.Syvotro.Core.SdeBridge.IsdConverter.Core;
using PriveRo.IsdCodecAPI.Common;

namespace PriveRo.IsdCodecAPI.Core
{
    sealed class RasterImporterAdapter<AttributeType> : ConverterAdapter, IRasterImporter where AttributeType : struct
    {
        public RasterImporterAdapter(IRasterImporter<AttributeType> importer, SystemNet.ObjectsNetEnum type)
            : base(importer, type)
        {
        }

        private IRasterImporter<AttributeType> Importer
        {
            get { return converter as IRasterImporter<AttributeType>; }
        }

        public object[] GetFirstData()
        {
            // A null block from the importer stays null after conversion.
            var data = Importer.GetFirstData();
            var syvotroData = IsdCodecApiHelper.ToSyvotroRasterData<AttributeType>(data);
            return syvotroData;
        }

        public object[] GetNextData()
        {
            var data = Importer.GetNextdata();
            var syvotroData = IsdCodecApiHelper.ToSyvotroRasterData<AttributeType>(data);
            return syvotroData;
        }

        /// <summary>
        /// Returns null when the importer gives no info, or gives info for another element type so
        /// that the cast to RasterDataInfo&lt;AttributeType&gt; fails.
        /// </summary>
        public PriveRo.Syvotro.Core.SdeBridge.IsdConverter.Core.DataInfo GetDataInfo()
        {

            var DataInfo = Importer.GetDataInfo() as RasterDataInfo<AttributeType>;
            if (DataInfo == null)
            {
                return null;
            }
            PriveRo.Syvotro.Core.SdeBridge.IsdConverter.Converters.Raster.RasterDataInfo syvotroDataInfo = new PriveRo.Syvotro.Core.SdeBridge.IsdConverter.Converters.Raster.RasterDataInfo();
            syvotroDataInfo.DataType = type;

            CoorSys coorSys = null;
            Projection projection = null;
            // An EPSGCode of -1 leaves both CoorSys and Projection null. An unknown code throws
            // IsdCodecApiException out of this method, unlike the exporter side, which drops it.
            IsdCodecApiHelper.GetSyvotroCoorSysProjection(DataInfo.EPSGCode, out coorSys, out projection);
            syvotroDataInfo.CoorSys = coorSys;
            syvotroDataInfo.Projection = projection;

            if (DataInfo.Extent != null)
            {
                syvotroDataInfo.Extent = new Box2DNet(DataInfo.Extent.Left, DataInfo.Extent.Bottom, DataInfo.Extent.Right, DataInfo.Extent.Top);
            }

            syvotroDataInfo.Width = DataInfo.Width;
            syvotroDataInfo.Height = DataInfo.Height;
            syvotroDataInfo.NoValue = DataInfo.NoValue;
            syvotroDataInfo.DataOrganization = IsdCodecApiHelper.ToSyvotroRasterDataOrganization(DataInfo.DataOrganization);
            return syvotroDataInfo;
        }
    }
}
