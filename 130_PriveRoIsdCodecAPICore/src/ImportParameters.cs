namespace PriveRo.IsdCodecAPI.Core
{
    using ISDConverter = Syvotro.Core.SdeBridge.IsdConverter.Core;

    /// <summary>
    /// Import parameters class.
    /// </summary>
    public sealed class ImportParameters : ConvertParameters
    {
        /// <summary>
        /// Indicates whether generate pyramids for given file.
        /// </summary>
        public bool BuildPyramid { get; set; }

        public bool IndexingByZ { get; set; }

        public bool IndexingByIntensity { get; set; }

        public bool IndexingByClassification { get; set; }


        /// <summary>
        /// Default constructor.
        /// </summary>
        public ImportParameters()
        {
            // Every option defaults to true, including when ImportData receives null parameters
            // and creates this default.
            BuildPyramid = true;
            IndexingByZ = true;
            IndexingByIntensity = true;
            IndexingByClassification = true;
        }
    }
}
