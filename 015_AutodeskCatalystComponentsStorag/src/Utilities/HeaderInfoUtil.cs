/*
 * Reads the leading header of a storage file or stream into a HeaderInfo, and encodes bitmaps in
 * the layout the header uses for thumbnails. LoadFileHeaderInfo opens the file and hands the
 * stream to LoadStreamHeaderInfo. That method checks a length-prefixed signature and an endian
 * value against StorageProvider's constants, then reads fields in a fixed order whose presence
 * depends on the stored header version. ReadBitmap decodes each thumbnail in the format SaveBitmap
 * writes. Failures come back as false with a console message, not as exceptions.
 */
using System.IO;

using Autodesk.Catalyst.Components.Storage.Binary;

namespace Autodesk.Catalyst.Components.Storage.Utilities
{
    public class HeaderInfoUtil
    {
        #region save part

        /// <summary>
        /// Writes a bool null flag. Only when the value is not null does it follow with an Int64
        /// byte count and the PNG bytes, which is the layout ReadBitmap expects.
        /// </summary>
        internal static void SaveBitmap(BinaryWriter writer, System.Drawing.Bitmap value)
        {
            bool isNull;
            isNull = null == value;
            writer.Write(isNull);

            if (isNull == false)
            {
                MemoryStream memoryStream;

                memoryStream = new MemoryStream();
                value.Save(memoryStream, System.Drawing.Imaging.ImageFormat.Png);

                long lByteCount;
                lByteCount = memoryStream.Length;
                writer.Write(lByteCount);

                if (lByteCount > 0)
                {
                    long lOldPositionIndex;
                    lOldPositionIndex = memoryStream.Position;
                    // After Save the stream position sits at the end of the PNG data, so it must
                    // be rewound to 0 for Read to copy from the start.
                    memoryStream.Position = 0;

                    byte[] output;
                    output = new byte[memoryStream.Length];
                    memoryStream.Read(output, 0, (int)memoryStream.Length);
                    writer.Write(output);

                    memoryStream.Position = lOldPositionIndex;
                }

                memoryStream.Close();
            }
        }

        #endregion //save part

        #region read part

        /// <summary>
        /// Leaves value null when the flag says null or the count is zero or negative. Otherwise it
        /// reads exactly count bytes and decodes them.
        /// </summary>
        internal static void ReadBitmap(BinaryReader reader, out System.Drawing.Bitmap value)
        {
            value = null;
            bool isNull;
            isNull = reader.ReadBoolean();

            if (isNull == false)
            {
                long lByteCount;
                lByteCount = reader.ReadInt64();

                if (lByteCount > 0)
                {
                    byte[] output;
                    output = null;
                    output = reader.ReadBytes((int)lByteCount);

                    Stream inputStream;
                    inputStream = new MemoryStream(output);
                    // The memory stream stays open because a Bitmap built from a stream keeps
                    // reading from it for its lifetime.
                    value = new System.Drawing.Bitmap(inputStream);
                }
            }
        }

        #endregion //read part

        /// <summary>
        /// To load the first part of storage.
        /// It has version and product name information.
        /// Thumbnail will be loaded optionally.
        /// </summary>
        /// <param name="strFilePath">The file path for loading.</param>
        /// <param name="headerInfo">HeaderInfo.The first part of storage file header information.</param>
        /// <param name="loadThumbnail">To include thumbnail in the loading or not. Default: true.</param>
        /// <returns>True if the loading is successful.</returns>
        public static bool LoadFileHeaderInfo(string strFilePath, out HeaderInfo headerInfo, bool loadThumbnail = true)
        {
            bool bAbleToLoad;
            bAbleToLoad = true;

            headerInfo = null;
            FileStream inputStream;
            inputStream = null;

            try
            {
                // Opens the file read-only and still lets other readers open it. Any open failure,
                // such as a missing file or denied access, lands in the catch and returns false
                // with headerInfo still null.
                inputStream = new FileStream(strFilePath, FileMode.Open, FileAccess.Read, FileShare.Read);
                bAbleToLoad = LoadStreamHeaderInfo(inputStream, out headerInfo, loadThumbnail);
            }
            catch (System.Exception exception)
            {
                bAbleToLoad = false;
                System.Console.WriteLine("The given file is inaccessible: {0}", exception.ToString());
            }
            finally
            {
                // Runs on every exit path, so the file handle is released even when reading fails.
                if (inputStream != null)
                {
                    inputStream.Close();
                    inputStream.Dispose();
                }
            }

            return bAbleToLoad;
        }

        /// <summary>
        /// To load the first part of storage.
        /// It has version and product name information.
        /// Thumbnail will be loaded optionally.
        /// </summary>
        /// <param name="stream">Input File Stream.</param>
        /// <param name="headerInfo">HeaderInfo.The first part of storage file header information.</param>
        /// <param name="loadThumbnail">To include thumbnail in the loading or not. Default: true.</param>
        /// <returns>True if the loading is successful.</returns>
        public static bool LoadStreamHeaderInfo(Stream stream, out HeaderInfo headerInfo, bool loadThumbnail = true)
        {
            BinaryReader xBReader;
            xBReader = null;

            headerInfo = null;
            bool bAbleToLoad;
            bAbleToLoad = false;

            try
            {
                xBReader = new Autodesk.Catalyst.Components.IO.BinaryReader(stream);
                // Created before any check, so a false return after a signature or endian mismatch
                // still hands back a non-null HeaderInfo holding only defaults.
                headerInfo = new HeaderInfo();
                uint uiHeaderSize; // The size of following bytes represents header
                // The header starts with a UInt32 length and that many bytes. They must match
                // StorageProvider.mHeader in length and in the first four bytes, or the method
                // returns false.
                uiHeaderSize = xBReader.ReadUInt32();
                byte[] output;
                // A size above int.MaxValue becomes negative after the cast. ReadBytes then
                // throws, and the catch turns that into false.
                output = xBReader.ReadBytes((int)uiHeaderSize);
                if (output.Length != StorageProvider.mHeader.Length ||
                                output[0] != StorageProvider.mHeader[0] ||
                                output[1] != StorageProvider.mHeader[1] ||
                                output[2] != StorageProvider.mHeader[2] ||
                                output[3] != StorageProvider.mHeader[3])
                {
                    return false;
                }

                // An Int64 that must equal StorageProvider.mEndian. Data written with a different
                // byte order reads as another value and is rejected.
                long endian = xBReader.ReadInt64();
                if (endian != StorageProvider.mEndian)
                {
                    return false;
                }

                // At this point, we're confident while it isn't 100%, that we
                // at least the data we plan to read is meaningful.
                uint uiHeaderVersion;
                // Every later field is gated by this version, so reads must stay in exactly this
                // order. For example, version 4 reads the save date and three strings but no
                // creation block, backup version or thumbnails.
                uiHeaderVersion = xBReader.ReadUInt32();
                headerInfo.HeaderVersion = uiHeaderVersion;

                // Version 1 introduces memory alignment support, including storing of the header
                // information [version 0 header don't have the alignment value stored]
                if (uiHeaderVersion >= 1)
                {
                    // Read only to move past the stored alignment value.
                    xBReader.ReadUInt64();
                }

                string strSignature;
                strSignature = xBReader.ReadString();

                int iMajorVersion, iMinorVersion, iBuildVersion, iRevisionVersion;
                iMajorVersion = xBReader.ReadInt32();
                iMinorVersion = xBReader.ReadInt32();
                iBuildVersion = xBReader.ReadInt32();
                iRevisionVersion = xBReader.ReadInt32();

                string strEWE, strProductName;
                strEWE = xBReader.ReadString();
                strProductName = xBReader.ReadString();

                long dateAtSave;
                dateAtSave = 0;

                string strUserName, strComputerName, strComputerIP;
                strUserName = string.Empty;
                strComputerName = string.Empty;
                strComputerIP = string.Empty;

                if (uiHeaderVersion >= 4)
                {
                    // Below version 4 dateAtSave stays 0, so SavedDate becomes DateTime.MinValue.
                    dateAtSave = xBReader.ReadInt64();
                    strUserName = xBReader.ReadString();
                    strComputerName = xBReader.ReadString();
                    strComputerIP = xBReader.ReadString();
                }

                System.DateTime xSaveDate;
                // The stored value is taken as ticks. A negative or out-of-range value throws, and
                // the catch returns false.
                xSaveDate = new System.DateTime(dateAtSave);

                long majorHeaderDateVersion08CreatedDate;
                majorHeaderDateVersion08CreatedDate = 0;
                string createdUserName;
                createdUserName = string.Empty;
                int createdMajorVersion, createdMinorVersion, createdBuildVersion, createdRevisionVersion;
                createdMajorVersion = 0;
                createdMinorVersion = 0;
                createdBuildVersion = 0;
                createdRevisionVersion = 0;
                string strCreatedProductName;
                strCreatedProductName = string.Empty;

                // Version 8 adds the creation block. HasCreatedInfo is set only when the stored
                // creation ticks are positive.
                if (uiHeaderVersion >= 8)
                {
                    majorHeaderDateVersion08CreatedDate = xBReader.ReadInt64();
                    createdUserName = xBReader.ReadString();
                    createdMajorVersion = xBReader.ReadInt32();
                    createdMinorVersion = xBReader.ReadInt32();
                    createdBuildVersion = xBReader.ReadInt32();
                    createdRevisionVersion = xBReader.ReadInt32();
                    strCreatedProductName = xBReader.ReadString();

                    headerInfo.IsHeaderLoaded = true;
                    if (majorHeaderDateVersion08CreatedDate > 0)
                    {
                        headerInfo.HasCreatedInfo = true;
                    }
                }

                System.DateTime xHeaderDate08CreatedDate;
                xHeaderDate08CreatedDate = new System.DateTime(majorHeaderDateVersion08CreatedDate);

                headerInfo.MajorVersion = iMajorVersion;
                headerInfo.MinorVersion = iMinorVersion;
                headerInfo.BuildVersion = iBuildVersion;
                headerInfo.RevisionVersion = iRevisionVersion;
                headerInfo.UserName = strUserName;
                headerInfo.ProductName = strProductName;
                headerInfo.SavedDate = xSaveDate;

                // Created fields are copied only when the version 8 block was read. Otherwise the
                // placeholder names are set and the created version numbers keep HeaderInfo's
                // defaults.
                if (headerInfo.IsHeaderLoaded == true)
                {
                    headerInfo.CreatedMajorVersion = createdMajorVersion;
                    headerInfo.CreatedMinorVersion = createdMinorVersion;
                    headerInfo.CreatedBuildVersion = createdBuildVersion;
                    headerInfo.CreatedRevisionVersion = createdRevisionVersion;
                    headerInfo.CreatedUserName = createdUserName;
                    headerInfo.CreatedProductName = strCreatedProductName;
                    headerInfo.CreatedDate = xHeaderDate08CreatedDate;
                }
                else
                {
                    headerInfo.CreatedUserName = "Not Available";
                    headerInfo.CreatedProductName = "Not Available";
                }

                // Forced true after the branch, so every successful load reports true whatever the
                // version. Its earlier value only chose the branch above.
                headerInfo.IsHeaderLoaded = true;

                if (uiHeaderVersion >= 10)
                {
                    // Version 10 adds a UInt16 backup version. Below 10, BackupVersion keeps its
                    // default.
                    headerInfo.BackupVersion = xBReader.ReadUInt16();
                }

                // Thumbnails are the last fields, so skipping them when loadThumbnail is false
                // loses nothing else. A version 9 file has thumbnails but no backup version.
                if ((loadThumbnail == true) && (uiHeaderVersion >= 9))
                {
                    System.Drawing.Bitmap thumbnailLarge, thumbnailMedium, thumbnailSmall;
                    thumbnailLarge = null;
                    thumbnailMedium = null;
                    thumbnailSmall = null;

                    // Read in the order large, medium, small. A null thumbnail takes only its flag
                    // byte.
                    ReadBitmap(xBReader, out thumbnailLarge);
                    ReadBitmap(xBReader, out thumbnailMedium);
                    ReadBitmap(xBReader, out thumbnailSmall);

                    headerInfo.ThumbnailLarge = thumbnailLarge;
                    headerInfo.ThumbnailMedium = thumbnailMedium;
                    headerInfo.ThumbnailSmall = thumbnailSmall;
                }

                // Reached only after every version-gated read succeeds. A truncated stream throws
                // in the reads above and ends in the catch with false.
                bAbleToLoad = true;
            }
            catch (System.Exception exception)
            {
                bAbleToLoad = false;
                System.Console.WriteLine("The process of reading file stream header info failed: {0}", exception.ToString());
            }
            finally
            {
                // Also runs after the early returns for a signature or endian mismatch, so the
                // reader is closed on every path.
                if (xBReader != null)
                {
                    xBReader.Close();
                }
            }
            return bAbleToLoad;
        }
    }
}
