/*
 * Shared base for the three raster bridges, which differ only in element type and in the
 * SyvotroDataType they report. It checks a raster codec against its CodecInfo and wraps the
 * codec's importer or exporter in adapters that convert between typed arrays and the object arrays
 * Syvotro uses.
 */
using PriveRo.Syvotro.Core.SdeBridge.IsdConverter.Converters.Raster;
using PriveRo.Syvotro.Core.SdeBridge.IsdConverter.Core;
using PriveRo.IsdCodecAPI.Common;

namespace PriveRo.IsdCodecAPI.Core
{
    abstract class RasterCodecBridge<AttributeType> : CodecBridge where AttributeType : struct
    {
        public RasterCodecBridge(IRasterCodec<AttributeType> codec)
            : base(codec)
        {
        }

        public override DataType DataType
        {
            get { return DataType.Raster; }
        }

        private IRasterCodec<AttributeType> Codec
        {
            get { return codec as IRasterCodec<AttributeType>; }
        }

        /// <summary>
        /// Adds to the base check that a codec declared importable must expose an Importer, and one
        /// declared exportable must expose an Exporter.
        /// </summary>
        public override bool CheckCorrectnessCodec(CodecInfo codecInfo)
        {
            if (!base.CheckCorrectnessCodec(codecInfo))
            {
                return false;
            }
            if (codecInfo.Importable && Codec.Importer == null)
            {
                return false;
            }
            if (codecInfo.Exportable && Codec.Exporter == null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns null when the codec has no importer; otherwise the adapter is tagged with this
        /// bridge's SyvotroDataType.
        /// </summary>
        public override PriveRo.Syvotro.Core.SdeBridge.IsdConverter.Core.IImporter CreateImporterAdapter()
        {
            IRasterImporter<AttributeType> importer = Codec.Importer;
            if (importer == null)
            {
                return null;
            }
            return new RasterImporterAdapter<AttributeType>(importer, SyvotroDataType);
        }

        public override PriveRo.Syvotro.Core.SdeBridge.IsdConverter.Core.IExporter CreateExporterAdapter()
        {
            IRasterExporter<AttributeType> exporter = Codec.Exporter;
            if (exporter == null)
            {
                return null;
            }
            return new RasterExporterAdapter<AttributeType>(exporter, SyvotroDataType);
        }
    }
}
