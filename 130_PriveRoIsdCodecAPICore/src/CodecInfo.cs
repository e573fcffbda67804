using PriveRo.IsdCodecAPI.Common;

namespace PriveRo.IsdCodecAPI.Core
{
    /// <summary>
    /// Information about codec.
    /// </summary>
    public sealed class CodecInfo
    {
        /// <summary>
        /// Name of foreign codec.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Format type of foreign codec.
        /// </summary>
        public string FormatType { get; set; }

        /// <summary>
        /// Name of assembly with codec.
        /// </summary>
        public string AssemblyName { get; set; }

        /// <summary>
        /// Types of data the codec supports.
        /// </summary>
        public DataType DataType { get; set; }

        /// <summary>
        /// Indicates whether codec supports importing from foreign to ISD data. 
        /// </summary>
        public bool Importable { get; set; }

        /// <summary>
        /// Indicates whether codec supports exporting from ISD to foreign data.  
        /// </summary>
        public bool Exportable { get; set; }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public CodecInfo()
        {
        }

        /// <summary>
        /// Special constructor for initializing fields in one lieu.
        /// </summary>
        /// <param name="name">Name of foreign codec.</param>
        /// <param name="format">Format type of foreign codec.</param>
        /// <param name="assembly">Name of assembly with codec.</param>
        /// <param name="dataType">Types of data the codec supports.</param>
        /// <param name="importable">Indicates whether codec 
        /// supports importing from foreign to ISD data.</param>
        /// <param name="exportable">Indicates whether codec 
        /// supports exporting from ISD to foreign data.</param>
        public CodecInfo(string name, string format, string assembly, 
            DataType dataType, bool importable, bool exportable)
        {
            // No validation happens here. Only Raster or Vector can be written to the dictionary;
            // any other DataType makes MakeCodecInfoNode throw.
            Name = name;
            FormatType = format;
            AssemblyName = assembly;
            DataType = dataType;
            Importable = importable;
            Exportable = exportable;
        }
    }
}
