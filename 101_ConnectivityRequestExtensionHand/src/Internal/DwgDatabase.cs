/*
 * Wraps the native DwgLibrary.dll so the rest of the handler can work on one drawing database at a
 * time. A process-wide host is started by the static constructor and by every InitializeDatabase
 * call through InitializeDbx, which also subscribes to RequestLibrary.Stop so that UnInitializeDbx
 * shuts the host down. Each instance opens a dwg path with Open and keeps the returned handle. A
 * dgn path is not opened; it is only flagged, so dependency queries and path fixing for it go by
 * file path. Reference-update DLLs are loaded lazily on the first path repair. Edits set
 * m_bIsEdited, and callers save explicitly and call Close to release the handle.
 */
namespace Connectivity.Request.ExtensionHandler.Autocad.Internal
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Text;
    using Connectivity.Request.Common.Internal.Utils;
    using Connectivity.Request.Runtime;

    internal sealed class DwgDatabase
    {
        /// <summary>
        /// Every native string output is read into a StringBuilder created with this capacity, and
        /// the same number is passed to the native call as its capacity argument.
        /// </summary>
        private const int BufferLength = 750;
        /// <summary>
        /// These are errorStatus values from Open that InitializeDatabase turns into specific
        /// exception messages. Any other failure gets a generic open-failure message.
        /// </summary>
        private const int PasswordProtectedStatus = 1203;
        private const int CloudFileProviderRequiredStatus = 76;

        /// <summary>
        /// This is the handle returned by Open. It stays zero for dgn files and for paths that are
        /// not dwg files, and most instance methods check it before calling native code.
        /// </summary>
        private IntPtr m_db = IntPtr.Zero;
        /// <summary>
        /// This flag is set once LoadDllsToUpdateRefs succeeds, so the DLLs are loaded at most once
        /// per open database. Close clears it after unloading them.
        /// </summary>
        private bool m_refDllsLoaded;
        /// <summary>
        /// The path given to the constructor. It is the target of Save, the new parent path passed
        /// to FixPathsUsingDbxEngine, and the default parent for dgn dependency queries.
        /// </summary>
        private string m_fileName = string.Empty;
        /// <summary>
        /// This flag is set by RepairRelativePaths, by NewRepairRelativePaths when the native call
        /// reports a change, and by a successful RemoveXrefBlock. Nothing in this class clears it.
        /// </summary>
        private bool m_bIsEdited;
        private bool m_bIsDgnFile;
        /// <summary>
        /// This flag is static, so all instances share one host; it guards InitializeDbx and
        /// UnInitializeDbx against repeating their work.
        /// </summary>
        private static bool m_bHostInitialized = false;
        /// <summary>
        /// A child path with any of these extensions is classified as FileExtType.Image in
        /// NewRepairRelativePaths.
        /// </summary>
        private static readonly string[] ImageFileExtensions = new[]
        {
            ".bmp", ".rle", ".dib", ".rst", ".gp4", ".mil", ".cal", ".cg4", ".flc", ".fli", ".bil", ".gif",
            ".ig4", ".igs", ".jpg", ".jpeg", ".pcx", ".pct", ".png", ".rlc", ".tga", ".tif", ".tiff", ".ecw"
        };

        #region Declarations
        [DllImport("DwgLibrary.dll", EntryPoint = "InitializeHost", CharSet = CharSet.Unicode)]
        static private extern void InitializeHost();

        [DllImport("DwgLibrary.dll", EntryPoint = "UnInitializeHost", CharSet = CharSet.Unicode)]
        static private extern void UnInitializeHost();

        /// <summary>
        /// Open returns a database handle, or IntPtr.Zero with the reason in errorStatus. The
        /// caller passes a FileShare value cast to int as openMode.
        /// </summary>
        [DllImport("DwgLibrary.dll", EntryPoint = "Open", CharSet = CharSet.Unicode)]
        static private extern IntPtr Open(string fullFileName, int openMode, out int errorStatus);

        [DllImport("DwgLibrary.dll", EntryPoint = "LoadDllsToUpdateRefs", CharSet = CharSet.Unicode)]
        public extern static bool LoadDllsToUpdateRefs();

        [DllImport("DwgLibrary.dll", EntryPoint = "UnloadUpdateRefDlls", CharSet = CharSet.Unicode)]
        public extern static void UnloadUpdateRefDlls();

        [DllImport("DwgLibrary.dll", EntryPoint = "CheckForAcadEBlock", CharSet = CharSet.Unicode)]
        static private extern bool CheckForAcadEBlock(IntPtr db);

        [DllImport("DwgLibrary.dll", EntryPoint = "RepairRelativePaths", CharSet = CharSet.Unicode)]
        static private extern void RepairRelativePaths(IntPtr db, string oldChildFileName, string newChildFileName);

        /// <summary>
        /// The native code reports through bDbEdited whether it changed the database. This is
        /// separate from the returned success flag.
        /// </summary>
        [DllImport("DwgLibrary.dll", EntryPoint = "FixPathsUsingDbxEngine", CharSet = CharSet.Unicode)]
        static private extern bool FixPathsUsingDbxEngine(IntPtr db, string oldParentFileName, string newParentFileName,
            string oldChildFileName, string newChildFileName, int extType, ref bool bDbEdited);

        [DllImport("DwgLibrary.dll", EntryPoint = "GetDependentsCount", CharSet = CharSet.Unicode)]
        static private extern int GetDependentsCount(IntPtr db);

        /// <summary>
        /// Dependency listing is a three-step protocol. A count call is made, then
        /// GetDependentAtIndex reads entries by index without a handle, and then ReleaseDependents
        /// is called. GetDependencies always follows this sequence.
        /// </summary>
        [DllImport("DwgLibrary.dll", EntryPoint = "GetDependentsCountByParentPath", CharSet = CharSet.Unicode)]
        static private extern int GetDependentsCountByParentPath(string parentFileName, bool isDgn);

        [DllImport("DwgLibrary.dll", EntryPoint = "GetDependentAtIndex", CharSet = CharSet.Unicode)]
        static private extern void GetDependentAtIndex(int index, StringBuilder dep, int capacity);

        [DllImport("DwgLibrary.dll", EntryPoint = "ReleaseDependents", CharSet = CharSet.Unicode)]
        static private extern void ReleaseDependents();

        [DllImport("DwgLibrary.dll", EntryPoint = "GetLayoutCount", CharSet = CharSet.Unicode)]
        static private extern int GetLayoutCount(IntPtr db);

        [DllImport("DwgLibrary.dll", EntryPoint = "GetLayoutAtIndex", CharSet = CharSet.Unicode)]
        static private extern bool GetLayoutAtIndex(int index, StringBuilder layout, int capacity);

        [DllImport("DwgLibrary.dll", EntryPoint = "RemoveXrefBlock", CharSet = CharSet.Unicode)]
        static private extern bool RemoveXrefBlock(IntPtr db, string childFileName);

        [DllImport("DwgLibrary.dll", EntryPoint = "GetDwgFileType", CharSet = CharSet.Unicode)]
        static private extern int GetDwgFileType(IntPtr db);

        [DllImport("DwgLibrary.dll", EntryPoint = "IsSupportedFileVersion", CharSet = CharSet.Unicode)]
        static private extern bool IsSupportedFileVersion(IntPtr db);

        [DllImport("DwgLibrary.dll", EntryPoint = "Save", CharSet = CharSet.Unicode)]
        static private extern void Save(IntPtr db, string fullFileName, bool bSaveToLatestVer);

        [DllImport("DwgLibrary.dll", EntryPoint = "Close", CharSet = CharSet.Unicode)]
        static private extern void Close(IntPtr db);

        [DllImport("DwgLibrary.dll", EntryPoint = "UpdateProperty", CharSet = CharSet.Unicode)]
        static private extern bool UpdateProperty(IntPtr db, string blockName, string propertyName, string updateValue, bool prompt, ref bool found);

        [DllImport("DwgLibrary.dll", EntryPoint = "UpdateSummaryProperty", CharSet = CharSet.Unicode)]
        static private extern bool UpdateSummaryProperty(IntPtr db, IntPtr pInfo, string propertyId, string updateValue);

        [DllImport("DwgLibrary.dll", EntryPoint = "UpdateCustomProperty", CharSet = CharSet.Unicode)]
        static private extern bool UpdateCustomProperty(IntPtr db, IntPtr pInfo, string propertyId, string updateValue);

        [DllImport("DwgLibrary.dll", EntryPoint = "UpdateDwgHeaderProperty", CharSet = CharSet.Unicode)]
        static private extern bool UpdateDwgHeaderProperty(IntPtr db, string propertyId, string updateValue);

        [DllImport("DwgLibrary.dll", EntryPoint = "GetSummaryInfo", CharSet = CharSet.Unicode)]
        static private extern IntPtr GetSummaryInfo(IntPtr db);

        [DllImport("DwgLibrary.dll", EntryPoint = "GetDwgHasOwnerGuid", CharSet = CharSet.Unicode)]
        static private extern bool GetDwgHasOwnerGuid(IntPtr db);

        [DllImport("DwgLibrary.dll", EntryPoint = "GetDwgFileTypeByHeader", CharSet = CharSet.Unicode)]
        static private extern int GetDwgFileTypeByHeader(string fullFilePath);

        [DllImport("DwgLibrary.dll", EntryPoint = "GetIsDgnFile", CharSet = CharSet.Unicode)]
        static private extern bool GetIsDgnFile(string fullFilePath);

        /// <summary>
        /// The native call fills the struct's scalar fields and the three string buffers for the
        /// layout at the given index. The caller then copies the strings into the struct.
        /// </summary>
        [DllImport("DwgLibrary.dll", EntryPoint = "GetLayoutsPlotSettingsAtIndex", CharSet = CharSet.Unicode)]
        static private extern void GetLayoutsPlotSettingsAtIndex(ref DwgPlotSettings plotSettings, StringBuilder layout, StringBuilder configuration, StringBuilder styleSheet, int index, int capacity);

        [DllImport("DwgLibrary.dll", EntryPoint = "GetLayoutPlotSettingsCount", CharSet = CharSet.Unicode)]
        static private extern int GetLayoutPlotSettingsCount(IntPtr db);

        [DllImport("DwgLibrary.dll", EntryPoint = "ApplyPlotSettings", CharSet = CharSet.Unicode)]
        static private extern void ApplyPlotSettings(IntPtr pDb, DwgPlotSettings plotSettings,
            DBTextSettings watermarkSettings, DBTextSettings stampSettings);
        #endregion

        #region Public or Internal Methods

        /// <summary>
        /// Without an explicit share mode, the file is opened with FileShare.ReadWrite.
        /// </summary>
        internal DwgDatabase(FixReferenceUtils fixReferenceUtils, string dwgFileName)
        {
            InitializeDatabase(fixReferenceUtils, dwgFileName, FileShare.ReadWrite);
        }

        internal DwgDatabase(FixReferenceUtils fixReferenceUtils, string dwgFileName, FileShare fileShare)
        {
            InitializeDatabase(fixReferenceUtils, dwgFileName, fileShare);
        }

        /// <summary>
        /// On success, errorStatus holds whatever Open reported. For a path that is not a dwg file,
        /// no open is attempted and it stays 0.
        /// </summary>
        internal DwgDatabase(FixReferenceUtils fixReferenceUtils, string dwgFileName, FileShare fileShare,
            out int errorStatus)
        {
            InitializeDatabase(fixReferenceUtils, dwgFileName, fileShare, out errorStatus);
        }

        /// <summary>
        /// The static constructor ensures the native host is running before any instance or static
        /// native call is made.
        /// </summary>
        static DwgDatabase()
        {
            InitializeDbx();
        }

        /// <summary>
        /// This method is idempotent. Repeated calls do nothing until UnInitializeDbx resets the
        /// flag, so the Stop handler is subscribed only once per initialization.
        /// </summary>
        public static void InitializeDbx()
        {
            if (!m_bHostInitialized)
            {
                InitializeHost();

                RequestLibrary.Stop += OnRequestLibraryStop;

                m_bHostInitialized = true;
            }
        }

        private static void OnRequestLibraryStop(object sender, EventArgs e)
        {
            UnInitializeDbx();
        }

        /// <summary>
        /// This reverses InitializeDbx and unsubscribes the Stop handler. A later InitializeDbx,
        /// including the one inside every new instance, starts the host again.
        /// </summary>
        public static void UnInitializeDbx()
        {
            if (m_bHostInitialized)
            {
                UnInitializeHost();

                RequestLibrary.Stop -= OnRequestLibraryStop;

                m_bHostInitialized = false;
            }
        }

        private void InitializeDatabase(FixReferenceUtils fixReferenceUtils, string dwgFileName, FileShare fileShare)
        {
            int errorStatus;
            InitializeDatabase(fixReferenceUtils, dwgFileName, fileShare, out errorStatus);
        }

        /// <summary>
        /// The dwg check runs first, so a path it accepts is always opened and never flagged as
        /// dgn. A path that neither check accepts leaves the handle zero and the dgn flag false.
        /// Handle-based methods then return false, and IsSupportedFileVersion returns false.
        /// </summary>
        private void InitializeDatabase(FixReferenceUtils fixReferenceUtils, string dwgFileName, FileShare fileShare,
            out int errorStatus)
        {
            errorStatus = 0;

            InitializeDbx();

            m_fileName = dwgFileName;

            if (fixReferenceUtils.IsDwgFile(dwgFileName))
            {
                m_db = Open(m_fileName, (int) fileShare, out errorStatus);

                // A zero handle always ends in an exception, so a constructed dwg instance always
                // holds an open database.
                if (m_db == IntPtr.Zero)
                {
                    if (errorStatus == PasswordProtectedStatus)
                    {
                        throw new Exception(Resource.fileIsProtectedByPassword);
                    }
                    else if (errorStatus == CloudFileProviderRequiredStatus)
                    {
                        throw new Exception(Resource.requiredFileNotDownloaded);
                    }
                    else
                    {
                        throw new Exception(Resource.objectDbxOpenFailure);
                    }
                }
            }
            else if (fixReferenceUtils.IsDgnFile(dwgFileName))
            {
                m_bIsDgnFile = true;
            }
        }

        /// <summary>
        /// Close does nothing when there is no handle. Otherwise it closes the database and unloads
        /// the reference-update DLLs if this instance loaded them.
        /// </summary>
        public void Close()
        {
            if (m_db != IntPtr.Zero)
            {
                Close(m_db);

                if (m_refDllsLoaded)
                {
                    UnloadUpdateRefDlls();
                    m_refDllsLoaded = false;
                }
            }
        }

        /// <summary>
        /// This is a static path-based check that needs no open database.
        /// </summary>
        public static bool CheckForDgnFile(string fullFilePath)
        {
            return GetIsDgnFile(fullFilePath);
        }

        /// <summary>
        /// If LoadDllsToUpdateRefs fails, the repair still runs and the flag stays false, so the
        /// next call tries to load again. Whenever a handle exists, the method marks the database
        /// edited and returns true without checking the native outcome.
        /// </summary>
        public bool RepairRelativePaths(string oldChildFileName, string newChildFileName)
        {
            if (m_db != IntPtr.Zero)
            {
                if (!m_refDllsLoaded)
                {
                    if (LoadDllsToUpdateRefs())
                    {
                        m_refDllsLoaded = true;
                    }
                }

                RepairRelativePaths(m_db, oldChildFileName, newChildFileName);

                m_bIsEdited = true;

                return true;
            }
            return false;
        }

        /// <summary>
        /// Unlike RepairRelativePaths, this also runs for dgn files, passing the zero handle. The
        /// child is classified in order: dwg, .dwf, .dwfx, image extensions, .dgn extension, and
        /// then dgn file content. For example, "plan.DWF" becomes Dwf because the comparisons
        /// ignore case. An unrecognised child returns false before any DLLs are loaded.
        /// </summary>
        public bool NewRepairRelativePaths(FixReferenceUtils fixReferenceUtils, FileUtils crcFileUtils, string oldParentFileName, string oldChildFileName,
                                                string newChildFileName)
        {
            bool bDbEdited = false;
            bool result = false;

            if (m_db != IntPtr.Zero || m_bIsDgnFile)
            {
                // Path.GetExtension includes the leading dot, so the comparisons below use ".dwf",
                // ".dwfx" and ".dgn". The true argument makes each comparison ignore case.
                string s = Path.GetExtension(oldChildFileName);
                FileExtType extType;
                if (fixReferenceUtils.IsDwgFile(oldChildFileName))
                    extType = FileExtType.Xref;
                else if (String.Compare(s, ".dwf", true) == 0)
                    extType = FileExtType.Dwf;
                else if (String.Compare(s, ".dwfx", true) == 0)
                    extType = FileExtType.Dwfx;
                else if (crcFileUtils.HasExtension(oldChildFileName, ImageFileExtensions))
                    extType = FileExtType.Image;
                else if (String.Compare(s, ".dgn", true) == 0)
                    extType = FileExtType.Dgn;
                else if (DwgDatabase.GetIsDgnFile(oldChildFileName))
                    extType = FileExtType.Dgn;
                else
                    // At present, only .dwg, .dwf, image, .dgn files can be fixed
                    return result;

                if (!m_refDllsLoaded)
                {
                    if (LoadDllsToUpdateRefs())
                    {
                        m_refDllsLoaded = true;
                    }
                }

                // The old parent path comes from the caller, and the new parent path is this
                // database's own file name.
                result = FixPathsUsingDbxEngine(m_db, oldParentFileName, m_fileName, oldChildFileName, newChildFileName, (int)extType, ref bDbEdited);

                // The database counts as edited only when the native code says it changed
                // something, whatever the result is.
                if (bDbEdited)
                    m_bIsEdited = true;
            }
            return result;
        }

        //Key: layout name, Value: IsModelSpace
        public Dictionary<string, bool> GetLayouts()
        {
            // The dictionary maps each layout name to whether that layout is model space. Because
            // Add is used, a repeated name from the native side would throw ArgumentException.
            int count = GetLayoutCount(m_db);
            Dictionary<string, bool> layoutDict = new Dictionary<string, bool>(count);
            for (int idx = 0; idx < count; idx++)
            {
                StringBuilder layout = new StringBuilder(BufferLength);
                bool bIsModelSpace = GetLayoutAtIndex(idx, layout,
                                                      BufferLength);

                layoutDict.Add(layout.ToString(), bIsModelSpace);
            }
            return layoutDict;
        }

        /// <summary>
        /// Any exception while reading an index is swallowed, and an entry whose name is still
        /// empty is skipped. The returned list can therefore be shorter than the native count.
        /// </summary>
        public List<DwgPlotSettings> GetLayoutsPlotSettings()
        {
            List<DwgPlotSettings> list = new List<DwgPlotSettings>();

            int count = GetLayoutPlotSettingsCount(m_db);
            for (int i = 0; i < count; i++)
            {
                DwgPlotSettings plotSettings = new DwgPlotSettings();

                try
                {
                    StringBuilder layout = new StringBuilder(BufferLength);
                    StringBuilder configuration = new StringBuilder(BufferLength);
                    StringBuilder styleSheet = new StringBuilder(BufferLength);
                    GetLayoutsPlotSettingsAtIndex(ref plotSettings, layout, configuration, styleSheet, i, 
                        BufferLength);
                    plotSettings.name = layout.ToString();
                    plotSettings.plotConfigurationName = configuration.ToString();
                    plotSettings.currentStyleSheet = styleSheet.ToString();
                }
                catch
                {
                }

                // Verify the plot settings struct has been populated
                if (!String.IsNullOrEmpty(plotSettings.name))
                    list.Add(plotSettings);
            }

            return list;
        }
        
        public void ApplyPlotSettings(DwgPlotSettings plotSettings, DBTextSettings watermarkSettings, DBTextSettings stampSettings)
        {
            // The settings structs are passed to the native call by value, so the caller's copies
            // are not changed.
            ApplyPlotSettings(m_db, plotSettings, watermarkSettings, stampSettings);
        }

        /// <summary>
        /// The count source depends on the file and the path. For a dgn file it is always counted
        /// by path, using m_fileName when parentPath is null or empty. For a dwg file, an empty
        /// path or one equal to m_fileName ignoring case uses the open handle. For example,
        /// "C:\A\X.DWG" matches "c:\a\x.dwg". Any other path is counted by path with the dgn flag
        /// false.
        /// </summary>
        public List<string> GetDependencies(string parentPath)
        {
            int count = 0;
            if (m_bIsDgnFile)
            {
                if (parentPath == null || parentPath == String.Empty)
                {
                    count = GetDependentsCountByParentPath(m_fileName, IsDgnFile);
                }
                else
                {
                    count = GetDependentsCountByParentPath(parentPath, IsDgnFile);
                }
            }
            else
            {
                if (parentPath == null || parentPath == String.Empty)
                {
                    count = GetDependentsCount(m_db);
                }
                else if (String.Compare(parentPath, m_fileName, true) == 0)
                {
                    count = GetDependentsCount(m_db);
                }
                else
                {
                    count = GetDependentsCountByParentPath(parentPath, IsDgnFile);
                }
            }

            List<string> list = new List<string>(count);
            for (int idx = 0; idx < count; idx++)
            {
                StringBuilder dep = new StringBuilder(BufferLength);
                GetDependentAtIndex(idx, dep, BufferLength);
                list.Add(dep.ToString());
            }
            // ReleaseDependents runs even when the count is zero, which frees whatever the count
            // call set up.
            ReleaseDependents();

            return list;
        }

        public bool IsEdited
        {
            get
            {
                return m_bIsEdited;
            }
        }

        public bool IsDgnFile
        {
            get
            {
                return m_bIsDgnFile;
            }
        }

        /// <summary>
        /// Save writes back to the opened path and is a no-op without a handle. It does not reset
        /// IsEdited.
        /// </summary>
        public void Save(bool bSaveToLatestVer)
        {
            if (m_db != IntPtr.Zero)
            {
                Save(m_db, m_fileName, bSaveToLatestVer);
            }
        }

        /// <summary>
        /// SaveAs writes the database to another path. The instance keeps m_fileName, so later Save
        /// calls still target the original file.
        /// </summary>
        public void SaveAs(string fullFileName, bool bSaveToLatestVer)
        {
            if (m_db != IntPtr.Zero)
            {
                Save(m_db, fullFileName, bSaveToLatestVer);
            }
        }

        /// <summary>
        /// The database counts as edited only when the native removal reports success. Without a
        /// handle, the method returns false.
        /// </summary>
        public bool RemoveXrefBlock(string childFile)
        {
            if (m_db != IntPtr.Zero)
            {
                if (RemoveXrefBlock(m_db, childFile))
                {
                    m_bIsEdited = true;

                    return true;
                }
            }
            return false;
        }

        public bool CheckForAcadEBlock()
        {
            return m_db != IntPtr.Zero && CheckForAcadEBlock(m_db);
        }

        /// <summary>
        /// This reads the type from the file header without opening a database. The native int is
        /// cast directly to DwgFileType.
        /// </summary>
        public static DwgFileType GetFileTypeByHeader(string fullFilePath)
        {
            return (DwgFileType)DwgDatabase.GetDwgFileTypeByHeader(fullFilePath);
        }

        /// <summary>
        /// Without a handle, such as for a dgn file, this reports DwgFileType.Acad.
        /// </summary>
        public DwgFileType GetDwgFileType()
        {
            DwgFileType dwgFileType = DwgFileType.Acad;
            if (m_db != IntPtr.Zero)
            {
                dwgFileType = (DwgFileType)GetDwgFileType(m_db);
            }
            return dwgFileType;
        }

        /// <summary>
        /// A dgn file is always treated as supported. A path that was neither opened nor flagged as
        /// dgn is reported as unsupported.
        /// </summary>
        public bool IsSupportedFileVersion()
        {
            if (m_db != IntPtr.Zero)
            {
                return IsSupportedFileVersion(m_db);
            }
            else
            {
                if (m_bIsDgnFile)
                {
                    return true;
                }
            }
            return false;
        }

        public bool UpdateProperty(string blockName, string propertyName, string updateValue, bool prompt, ref bool bfound)
        {
            // Without a handle, the method returns false before the native call, so bfound keeps
            // the value the caller passed in.
            return m_db != IntPtr.Zero && UpdateProperty(m_db, blockName, propertyName, updateValue, prompt, ref bfound);
        }

        /// <summary>
        /// The summary-info pointer is fetched again on each call and passed along with the handle.
        /// </summary>
        public bool UpdateSummaryProperty(string propertyId, string updateValue)
        {
            if (m_db != IntPtr.Zero)
            {
                IntPtr pInfo = DwgDatabase.GetSummaryInfo(m_db);
                return DwgDatabase.UpdateSummaryProperty(m_db, pInfo, propertyId, updateValue);
            }
            return false;
        }

        /// <summary>
        /// Custom properties are written through the same summary-info pointer as the standard
        /// summary properties.
        /// </summary>
        public bool UpdateCustomProperty(string propertyId, string updateValue)
        {
            if (m_db != IntPtr.Zero)
            {
                IntPtr pInfo = DwgDatabase.GetSummaryInfo(m_db);
                return DwgDatabase.UpdateCustomProperty(m_db, pInfo, propertyId, updateValue);
            }
            return false;
        }

        public bool UpdateDwgHeaderProperty(string propertyId, string updateValue)
        {
            // Both this method and GetDwgHasOwnerGuid short-circuit to false when no database is
            // open.
            return m_db != IntPtr.Zero && DwgDatabase.UpdateDwgHeaderProperty(m_db, propertyId, updateValue);
        }

        public bool GetDwgHasOwnerGuid()
        {
            return m_db != IntPtr.Zero && DwgDatabase.GetDwgHasOwnerGuid(m_db);
        }
        #endregion
    }
}
