/*
 * Bridges a vector codec, which Syvotro sees as PointZAttr point data, and mirrors
 * RasterCodecBridge for validation and adapter creation. It also turns API import parameters into
 * PointZAttrImportParameters, switching on indexing and filling in the storage layout for the six
 * point attributes.
 */
using PriveRo.Syvotro.Core.SdeBridge.IsdConverter.Core;
using PriveRo.Syvotro.Core.SdeBridge.IsdConverter.Converters.Vector.PointZAttr;
using PriveRo.IsdCodecAPI.Common;
using PriveRo.Syvotro.Core.SdeBridge;

namespace PriveRo.IsdCodecAPI.Core
{
    sealed class VectorCodecBridge : CodecBridge
    {
        public VectorCodecBridge(IVectorCodec codec)
            : base(codec)
        {
        }

        public override DataType DataType
        {
            get { return DataType.Vector; }
        }

        public override SystemNet.ObjectsNetEnum SyvotroDataType
        {
            get { return SystemNet.ObjectsNetEnum.PointZAttr; }
        }

        private IVectorCodec Codec
        {
            get { return codec as IVectorCodec; }
        }

        /// <summary>
        /// Same rule as the raster bridge: an importable codec needs an Importer, and an exportable
        /// one needs an Exporter.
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

        public override PriveRo.Syvotro.Core.SdeBridge.IsdConverter.Core.IImporter CreateImporterAdapter()
        {
            IVectorImporter importer = Codec.Importer;
            if (importer == null)
            {
                return null;
            }
            return new VectorImporterAdapter(importer, SyvotroDataType);
        }

        public override PriveRo.Syvotro.Core.SdeBridge.IsdConverter.Core.IExporter CreateExporterAdapter()
        {
            IVectorExporter exporter = Codec.Exporter;
            if (exporter == null)
            {
                return null;
            }
            return new VectorExporterAdapter(exporter, SyvotroDataType);
        }

        public override PriveRo.Syvotro.Core.SdeBridge.IsdConverter.Core.ImportParameters ConvertImportParameters(ImportParameters parameters)
        {
            // If the base conversion does not yield PointZAttrImportParameters, the cast gives
            // null and null is returned.
            PointZAttrImportParameters syvotroParameters = base.ConvertImportParameters(parameters) as PointZAttrImportParameters;
            if (syvotroParameters != null)
            {
                syvotroParameters.Indexing = true;
                syvotroParameters.IndexingByZ = parameters.IndexingByZ;
                // Flags are appended by attribute index, so intensity lands at 0 and
                // classification at 1, matching AddAttributesDescription; no flags are added for
                // GPS Time or the colour channels.
                syvotroParameters.IndexingByAttributes.Add(parameters.IndexingByIntensity);
                syvotroParameters.IndexingByAttributes.Add(parameters.IndexingByClassification);

                // Replaces the XY and Z storage settings, appends the six attribute storage
                // entries and selects the memory packer.
                syvotroParameters.SetStorageParameters();
            }

            return syvotroParameters;
        }
    }
}
