using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace Connectivity.Explorer.ExtensionHandlerAutocad
{
    /// <summary>
    /// Wraps one drawing opened by the DWG library. m_db stays zero for DGN files and for files
    /// that are neither DWG nor DGN, so most members check it and do nothing or return a default.
    /// </summary>
    public sealed class DwgDatabase
    {
        /// <summary>
        /// Capacity of every StringBuilder that receives text from the library.
        /// </summary>
        private const int BufferLength = 750;
        /// <summary>
        /// Open status of a drawing that needs a password. The constructor that reports the status
        /// leaves it to the caller.
        /// </summary>
        private const int PasswordProtectedStatus = 1203;

        private IntPtr m_db = IntPtr.Zero;
        private bool m_refDllsLoaded;
        private string m_fileName = string.Empty;
        private bool m_bIsEdited;
        private bool m_bIsDgnFile;
        private static bool m_bHostInitialized = false;
        private static readonly string[] ImageFileExtensions = new[]
        {
            ".bmp", ".rle", ".dib", ".rst", ".gp4", ".mil", ".cal", ".cg4", ".flc", ".fli", ".bil", ".gif",
            ".ig4", ".igs", ".jpg", ".jpeg", ".pcx", ".pct", ".png", ".rlc", ".tga", ".tif", ".tiff", ".ecw"
        };

        #region Declarations
        [DllImport("DwgLibrary.dll", EntryPoint = "InitializeHost", CharSet = CharSet.Unicode)]
        static private extern void InitializeHost();

        [DllImport("DwgLibrary.dll", EntryPoint = "Open", CharSet = CharSet.Unicode)]
        static private extern IntPtr Open(string fullFileName, int openMode, out int errorStatus);

        [DllImport("DwgLibrary.dll", EntryPoint = "LoadDllsToUpdateRefs", CharSet = CharSet.Unicode)]
        static private extern bool LoadDllsToUpdateRefs();

        [DllImport("DwgLibrary.dll", EntryPoint = "UnloadUpdateRefDlls", CharSet = CharSet.Unicode)]
        static private extern void UnloadUpdateRefDlls();

        [DllImport("DwgLibrary.dll", EntryPoint = "FixPathsUsingDbxEngine", CharSet = CharSet.Unicode)]
        static private extern bool FixPathsUsingDbxEngine(IntPtr db, string oldParentFileName, string newParentFileName,
            string oldChildFileName, string newChildFileName, int extType, ref bool bDbEdited);

        [DllImport("DwgLibrary.dll", EntryPoint = "GetDependentsCount", CharSet = CharSet.Unicode)]
        static private extern int GetDependentsCount(IntPtr db);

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

        [DllImport("DwgLibrary.dll", EntryPoint = "IsSupportedFileVersion", CharSet = CharSet.Unicode)]
        static private extern bool IsSupportedFileVersion(IntPtr db);

        [DllImport("DwgLibrary.dll", EntryPoint = "Save", CharSet = CharSet.Unicode)]
        static private extern void Save(IntPtr db, string fullFileName, bool bSaveToLatestVer);

        [DllImport("DwgLibrary.dll", EntryPoint = "Close", CharSet = CharSet.Unicode)]
        static private extern void Close(IntPtr db);

        [DllImport("DwgLibrary.dll", EntryPoint = "GetIsDgnFile", CharSet = CharSet.Unicode)]
        static private extern bool GetIsDgnFile(string fullFilePath);

        [DllImport("DwgLibrary.dll", EntryPoint = "GetLayoutsPlotSettingsAtIndex", CharSet = CharSet.Unicode)]
        static private extern void GetLayoutsPlotSettingsAtIndex(ref DwgPlotSettings plotSettings, StringBuilder layout, StringBuilder configuration, StringBuilder styleSheet, int index, int capacity);

        [DllImport("DwgLibrary.dll", EntryPoint = "GetLayoutPlotSettingsCount", CharSet = CharSet.Unicode)]
        static private extern int GetLayoutPlotSettingsCount(IntPtr db);

        [DllImport("DwgLibrary.dll", EntryPoint = "ApplyPlotSettings", CharSet = CharSet.Unicode)]
        static private extern void ApplyPlotSettings(IntPtr pDb, DwgPlotSettings plotSettings,
            DBTextSettings watermarkSettings, DBTextSettings stampSettings);
        #endregion

        #region Public Methods

        /// <summary>
        /// Throws when the drawing cannot be opened, a password-protected one included.
        /// </summary>
        public DwgDatabase(string dwgFileName)
        {
            int errorStatus;
            InitializeDatabase(dwgFileName, FileShare.ReadWrite, out errorStatus);
            if (errorStatus == PasswordProtectedStatus)
            {
                throw new Exception(Utilities.ResourceUtil.GetString("renameFileIsProtectedByPassword"));
            }
        }

        /// <summary>
        /// A password-protected drawing does not throw: it comes back unopened with the status, for
        /// the caller to report.
        /// </summary>
        public DwgDatabase(string dwgFileName, FileShare fileShare, out int errorStatus)
        {
            InitializeDatabase(dwgFileName, fileShare, out errorStatus);
        }

        /// <summary>
        /// Starts the native host once per process.
        /// </summary>
        public static void InitializeDbx()
        {
            if (!m_bHostInitialized)
            {
                InitializeHost();
                m_bHostInitialized = true;
            }
        }

        private void InitializeDatabase(string dwgFileName, FileShare fileShare, out int errorStatus)
        {
            errorStatus = 0;

            InitializeDbx();

            m_fileName = dwgFileName;

            if (FixReferenceUtils.IsDwgFile(dwgFileName))
            {
                m_db = Open(m_fileName, (int)fileShare, out errorStatus);

                if (m_db == IntPtr.Zero && errorStatus != PasswordProtectedStatus)
                {
                    throw new Exception(Utilities.ResourceUtil.GetString("objectDbxOpenFailure"));
                }
            }
            else if (FixReferenceUtils.IsDgnFile(dwgFileName))
            {
                m_bIsDgnFile = true;
            }
        }

        public void Close()
        {
            if (m_db != IntPtr.Zero)
            {
                Close(m_db);
                m_db = IntPtr.Zero;

                if (m_refDllsLoaded)
                {
                    UnloadUpdateRefDlls();
                    m_refDllsLoaded = false;
                }
            }
        }

        public static bool CheckForDgnFile(string fullFilePath)
        {
            return GetIsDgnFile(fullFilePath);
        }

        /// <summary>
        /// Points the drawing's reference to oldChildFileName at newChildFileName. Only drawing,
        /// DWF, image and DGN references can be fixed; for any other child it returns false.
        /// </summary>
        public bool NewRepairRelativePaths(string oldParentFileName, string oldChildFileName, string newChildFileName)
        {
            bool bDbEdited = false;
            bool result = false;

            if (m_db != IntPtr.Zero || m_bIsDgnFile)
            {
                string s = Path.GetExtension(oldChildFileName);
                FileExtType extType;
                if (FixReferenceUtils.IsDwgFile(oldChildFileName))
                    extType = FileExtType.Xref;
                else if (String.Compare(s, ".dwf", true) == 0)
                    extType = FileExtType.Dwf;
                else if (String.Compare(s, ".dwfx", true) == 0)
                    extType = FileExtType.Dwfx;
                else if (Connectivity.Common.Utils.Path.HasExtension(oldChildFileName, ImageFileExtensions))
                    extType = FileExtType.Image;
                else if (FixReferenceUtils.IsDgnFile(oldChildFileName))
                    extType = FileExtType.Dgn;
                else
                    return result;

                if (!m_refDllsLoaded && LoadDllsToUpdateRefs())
                {
                    m_refDllsLoaded = true;
                }

                result = FixPathsUsingDbxEngine(m_db, oldParentFileName, m_fileName, oldChildFileName, newChildFileName, (int)extType, ref bDbEdited);

                if (bDbEdited)
                    m_bIsEdited = true;
            }
            return result;
        }

        //Key: layout name, Value: IsModelSpace
        public Dictionary<string, bool> GetLayouts()
        {
            int count = GetLayoutCount(m_db);
            Dictionary<string, bool> layoutDict = new Dictionary<string, bool>(count);
            for (int idx = 0; idx < count; idx++)
            {
                StringBuilder layout = new StringBuilder(BufferLength);
                bool bIsModelSpace = GetLayoutAtIndex(idx, layout, BufferLength);
                layoutDict.Add(layout.ToString(), bIsModelSpace);
            }
            return layoutDict;
        }

        /// <summary>
        /// Layouts the library returns without a name are left out.
        /// </summary>
        public List<DwgPlotSettings> GetLayoutsPlotSettings()
        {
            List<DwgPlotSettings> list = new List<DwgPlotSettings>();

            int count = GetLayoutPlotSettingsCount(m_db);
            for (int i = 0; i < count; i++)
            {
                DwgPlotSettings plotSettings = new DwgPlotSettings();
                StringBuilder layout = new StringBuilder(BufferLength);
                StringBuilder configuration = new StringBuilder(BufferLength);
                StringBuilder styleSheet = new StringBuilder(BufferLength);
                GetLayoutsPlotSettingsAtIndex(ref plotSettings, layout, configuration, styleSheet, i, BufferLength);
                plotSettings.name = layout.ToString();
                plotSettings.plotConfigurationName = configuration.ToString();
                plotSettings.currentStyleSheet = styleSheet.ToString();

                if (!String.IsNullOrEmpty(plotSettings.name))
                    list.Add(plotSettings);
            }

            return list;
        }

        public void ApplyPlotSettings(DwgPlotSettings plotSettings, DBTextSettings watermarkSettings, DBTextSettings stampSettings)
        {
            ApplyPlotSettings(m_db, plotSettings, watermarkSettings, stampSettings);
        }

        /// <summary>
        /// The child paths stored in parentPath, or in this drawing when parentPath is empty or
        /// names it.
        /// </summary>
        public List<string> GetDependencies(string parentPath)
        {
            int count;
            if (String.IsNullOrEmpty(parentPath))
            {
                parentPath = m_fileName;
            }
            if (!m_bIsDgnFile && String.Compare(parentPath, m_fileName, true) == 0)
            {
                count = GetDependentsCount(m_db);
            }
            else
            {
                count = GetDependentsCountByParentPath(parentPath, m_bIsDgnFile);
            }

            List<string> list = new List<string>(count);
            for (int idx = 0; idx < count; idx++)
            {
                StringBuilder dep = new StringBuilder(BufferLength);
                GetDependentAtIndex(idx, dep, BufferLength);
                list.Add(dep.ToString());
            }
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

        /// <summary>
        /// Overwrites the file this instance was opened from.
        /// </summary>
        public void Save(bool bSaveToLatestVer)
        {
            if (m_db != IntPtr.Zero)
            {
                Save(m_db, m_fileName, bSaveToLatestVer);
            }
        }

        public bool RemoveXrefBlock(string childFile)
        {
            if (m_db != IntPtr.Zero && RemoveXrefBlock(m_db, childFile))
            {
                m_bIsEdited = true;
                return true;
            }
            return false;
        }

        /// <summary>
        /// A DGN file counts as supported; any other file without an open drawing does not.
        /// </summary>
        public bool IsSupportedFileVersion()
        {
            if (m_db != IntPtr.Zero)
            {
                return IsSupportedFileVersion(m_db);
            }
            return m_bIsDgnFile;
        }
        #endregion
    }
}
