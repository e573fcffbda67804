using System;

using PriveRo.Syvotro.Common;

namespace PriveRo.LidarAccessAPI.ImportExport
{
    /// <summary>
    /// Provides interface for converting files.
    /// </summary>
    public interface IConvertibleFile : IProcess, IDisposable
    {
        /// <summary>
        /// Name of process.
        /// </summary>
        string Name
        {
            get;
        }

        /// <summary>
        /// Reads or writes EPSG code of output file.
        /// </summary>
        int OutputEPSGCode
        {
            // CanConvertFile and ConvertFile use this code as their target, so set it before
            // calling them.
            get;
            // The setter lets one instance convert files to different targets in turn, by changing
            // the code between calls.
            set;
        }

        /// <summary>
        /// Determines can convert file to specified <see cref="OutputEPSGCode"/> EPSG code.
        /// </summary>
        /// <param name="sourceFileName">Source file name with directory and extension.</param>
        /// <returns>True if conversion is possible, otherwise false.</returns>
        bool CanConvertFile(string sourceFileName);

        /// <summary>
        /// Checks if there is enough free space on disk and there are write permissions to disk or to network folder.
        /// </summary>
        /// <param name="sourceFileName">Source file name.</param>
        /// <param name="destFileName">Destination file name.</param>
        /// <param name="size">Size of free space required.</param>
        /// <returns>True if enough space otherwise false.</returns>
        bool CheckFreeDiskSpace(string sourceFileName, string destFileName, ref ulong size);

        /// <summary>
        /// Converts lidar data to specified <see cref="OutputEPSGCode"/> EPSG code.
        /// </summary>
        /// <param name="sourceFileName">Source file name with directory and extension.</param>
        /// <param name="destFileName">Destination file name with directory and extension.</param>
        /// <returns>True if conversion is successfull, otherwise false.</returns>
        bool ConvertFile(string sourceFileName, string destFileName);
    }
}
