using System;
using System.Linq;
using System.Drawing;

namespace Autodesk.Catalyst.Components.Storage.Binary
{
    /// <summary>
    /// Header details stored with a file: saving and creating versions, user, product, dates,
    /// backup counter and thumbnails.
    /// </summary>
    public class HeaderInfo
    {
        public HeaderInfo()
        {
            MajorVersion = 0;
            MinorVersion = 0;
            BuildVersion = 0;
            RevisionVersion = 0;
            UserName = string.Empty;
            ProductName = string.Empty;
            // SavedDate starts as the current time; CreatedDate starts at tick zero until created
            // info is known.
            SavedDate = DateTime.Now;
            HasCreatedInfo = false;
            IsHeaderLoaded = false;
            CreatedMajorVersion = 0;
            CreatedMinorVersion = 0;
            CreatedBuildVersion = 0;
            CreatedRevisionVersion = 0;
            CreatedUserName = string.Empty;
            CreatedProductName = string.Empty;
            // HasCreatedInfo stays false until set, so callers can tell copied saved info from
            // real created info.
            CreatedDate = new DateTime(0);
            BackupVersion = 1;
            ThumbnailLarge = null;
            ThumbnailMedium = null;
            ThumbnailSmall = null;
            // New headers use header version 11, which includes thumbnails.
            HeaderVersion = 11;
        }

        /// <summary>
        /// Major version of the StorageProvider that was saving the data.
        /// </summary>
        public int MajorVersion { get; set; }

        /// <summary>
        /// Minor version of the StorageProvider that was saving the data.
        /// </summary>
        public int MinorVersion { get; set; }

        /// <summary>
        /// Build version of the StorageProvider that was saving the data.
        /// </summary>
        public int BuildVersion { get; set; }

        /// <summary>
        /// Revision version of the StorageProvider that was saving the data.
        /// </summary>
        public int RevisionVersion { get; set; }

        /// <summary>
        /// UserName of the individual that was generating the data saved to disk.
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// Product Name of the application that was generating the data saved to disk.
        /// </summary>
        public string ProductName { get; set; }

        /// <summary>
        /// The date and time that the data was saved to disk.
        /// </summary>
        public DateTime SavedDate { get; set; }

        /// <summary>
        /// The data stored in a StorageProvider's Header applies to the entire 
        /// StorageProvider and should be constant every time it's saved.  Therefore
        /// we copy the Saved info to the Created info if it doesn't exist in the header.
        /// HasCreatedInfo let's clients the library differentiate between the Created and Saved
        /// data in the Header.
        /// </summary>
        public bool HasCreatedInfo { get; set; }

        /// <summary>
        /// Indicates whether or not the Header, and all of the information contained within it, has been read from disk.
        /// </summary>
        public bool IsHeaderLoaded { get; set; }

        /// <summary>
        /// Major version of the StorageProvider that created the data initially.
        /// </summary>
        public int CreatedMajorVersion { get; set; }
        
        /// <summary>
        /// Minor version of the StorageProvider that created the data initially.
        /// </summary>
        public int CreatedMinorVersion { get; set; }
        
        /// <summary>
        /// Build version of the StorageProvider that created the data initially.
        /// </summary>
        public int CreatedBuildVersion { get; set; }
        
        /// <summary>
        /// Revision version of the StorageProvider that created the data initially.
        /// </summary>
        public int CreatedRevisionVersion { get; set; }

        /// <summary>
        /// UserName of the individual that created the data saved to disk.
        /// </summary>
        public string CreatedUserName { get; set; }

        /// <summary>
        /// Product Name of the application that created the data saved to disk.
        /// </summary>
        public string CreatedProductName { get; set; }

        /// <summary>
        /// Date and Time that the file was first saved to disk.
        /// </summary>
        public DateTime CreatedDate { get; set; }

        /// <summary>
        /// Starts at 1 and is raised by BackupVersionIncrement.
        /// </summary>
        public ushort BackupVersion { get; set; }
        
        /// <summary>
        /// Stops at UInt16.MaxValue instead of wrapping to zero.
        /// </summary>
        public void BackupVersionIncrement()
        {
            if (BackupVersion < UInt16.MaxValue)
            {
                BackupVersion++;
            }
        }

        /// <summary>
        /// Tells callers whether or not thumbnails are saved with this header
        /// </summary>
        /// <returns>True if thumbnails are saved with this header, else false</returns>
        public bool HasThumbnail()
        {
            // Thumbnails were first stored at header version 9; older headers have none.
            return HeaderVersion >= 9;
        }

        /// <summary>
        /// Large Thumbnail image.  This can be null.
        /// </summary>       
        public Bitmap ThumbnailLarge { get; set; }

        /// <summary>
        /// Medium Thumbnail image.  This can be null.
        /// </summary>        
        public Bitmap ThumbnailMedium { get; set; }

        /// <summary>
        /// Small Thumbnail image.  This can be null.
        /// </summary>        
        public Bitmap ThumbnailSmall { get; set; }

        /// <summary>
        /// The Version of the header.  This allows access for clients to a very simple method of validating if
        /// a Header has a Thumbnail.
        /// </summary>
        internal UInt64 HeaderVersion { get; set; }
    }
}
