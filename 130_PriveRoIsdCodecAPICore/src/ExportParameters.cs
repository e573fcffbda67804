namespace PriveRo.IsdCodecAPI.Core
{
    using ISDConverter = Syvotro.Core.SdeBridge.IsdConverter.Core;

    /// <summary>
    /// Export parameters class.
    /// </summary>
    public sealed class ExportParameters : ConvertParameters
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public ExportParameters()
        {
        }
    }
}
