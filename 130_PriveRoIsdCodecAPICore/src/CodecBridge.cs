using static PriveRo.Syvotro.Core.SdeBridge.SystemNet;
using PriveRo.Syvotro.Core.SdeBridge.IsdConverter.Core;
using PriveRo.Syvotro.Core.SdeBridge;
using PriveRo.IsdCodecAPI.Common;
using IsdConverter = PriveRo.Syvotro.Core.SdeBridge.IsdConverter;


namespace PriveRo.IsdCodecAPI.Core
{
    /// <summary>
    /// Basic bridge library identifier.
    /// </summary>
    internal abstract class CodecBridge
    {
        /// <summary>
        /// Subclasses supply DataType, SyvotroDataType and the importer and exporter adapters. This
        /// base class adds codec validation, lazy factory creation and parameter conversion.
        /// </summary>
        protected ICodec codec;

        /// <summary>
        /// ConverterFactory.
        /// </summary>
        private ConverterFactory factory;

        /// <summary>
        /// Specified data type.
        /// </summary>
        public abstract DataType DataType { get; }

        /// <summary>
        /// SYVOTRO type of data.
        /// </summary>
        public abstract ObjectsNetEnum SyvotroDataType { get; }

        /// <summary>
        /// Returns IImporter.
        /// </summary>
        /// <returns>IImporter.</returns>
        public abstract IsdConverter.Core.IImporter CreateImporterAdapter();

        /// <summary>
        ///  Returns IExporter.
        /// </summary>
        /// <returns>IExporter.</returns>
        public abstract IsdConverter.Core.IExporter CreateExporterAdapter();

        /// <summary>
        /// Default ctor.
        /// </summary>
        /// <param name="codec">Codec for sending.</param>
        protected CodecBridge(ICodec codec)
        {
            this.codec = codec;
        }

        /// <summary>
        /// Get ConverterFactory by DataType.
        /// </summary>
        public ConverterFactory ConverterFactory
        {
            get
            {
                // Created on first access from SyvotroDataType and then cached. If creation returns
                // null, it is tried again on the next access.
                if (factory == null)
                {
                  
                        factory = ConverterFactory.CreateConverterFactory(SyvotroDataType);
                }
                return factory;
            }
        }

        /// <summary>
        /// Conveys Codec and DataType to have a check.
        /// </summary>
        /// <param name="codecInfo">Dataset for needed compatibility check.</param>
        /// <returns>True if Codec is compatible,false doesn't.</returns>
        public virtual bool CheckCorrectnessCodec(CodecInfo codecInfo)
        {
            // check codec
            if (!IsdCodecApiHelper.CheckCodecInfo(codec, codecInfo)) return false;

            // check data type
            if (codecInfo.DataType != this.DataType) return false;

            // Valid only when the codec matches its info and the registered data type equals this
            // bridge's own.
            return true;
        }

        /// <summary>
        /// Converts extended params to base type.
        /// </summary>
        /// <param name="parameters">Extended params.</param>
        /// <returns>ImportParameters.</returns>
        public virtual IsdConverter.Core.ImportParameters ConvertImportParameters(ImportParameters parameters)
        {
            // Null input yields null, which ConvertProcessor reports as an unknown data type.
            if (parameters == null)
                return null;

            IsdConverter.Core.ImportParameters parameters2 = ConverterFactory.CreateImportParameters();
            CoorSys coorSys;
            Projection projection;
            // One EPSG code resolves to both the coordinate system and the projection.
            IsdCodecApiHelper.GetSyvotroCoorSysProjection(parameters.EPSGCode, out coorSys, out projection);
            parameters2.CoorSys = coorSys;
            parameters2.Projection = projection;
            parameters2.BuildPyramid = parameters.BuildPyramid;
            return parameters2;
        }

        /// <summary>
        /// Converts extended params to base type.
        /// </summary>
        /// <param name="parameters">Extended params.</param>
        /// <returns>ExportParameters.</returns>
        public virtual IsdConverter.Core.ExportParameters ConvertExportParameters(ExportParameters parameters)
        {
            if (parameters == null)
                return null;

            // Export parameters carry only the coordinate system and projection.
            IsdConverter.Core.ExportParameters parameters2 = ConverterFactory.CreateExportParameters();
            CoorSys coorSys;
            Projection projection;
            IsdCodecApiHelper.GetSyvotroCoorSysProjection(parameters.EPSGCode, out coorSys, out projection);
            parameters2.CoorSys = coorSys;
            parameters2.Projection = projection;
            return parameters2;
        }
    }
}
