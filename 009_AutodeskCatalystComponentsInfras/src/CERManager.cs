/*
 * Collects crash context for a desktop application and hands it to an external reporter program.
 * The constructor records product details, reserves temporary paths for the dump, options and
 * custom-data files, opens a command history log and registers handlers for unhandled WinForms and
 * AppDomain exceptions. On a crash, SendCrashDump notifies CIPManager and writes the minidump
 * through dbghelp. LaunchSendDmp then writes one switch per line into the options file and starts
 * senddmp.exe with paths to localized resources. Each virtual Get method builds one switch and can
 * be overridden to change its text. Uptime and crash-count values are shared with other classes
 * through per-user registry values kept by RegistryManager.
 */
using Autodesk.Catalyst.Components.Core.Localization;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Core.Win32;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace Autodesk.Catalyst.Components.Infrastructure
{
    /// <summary>
    /// Creating an instance is enough to install the global exception handlers, because the
    /// constructor calls SetGlobalExceptionHandler.
    /// </summary>
    public class CERManager
    {
        private string mProductName = "";
        private string mShortName = "";
        /// <summary>
        /// Starts as the full application version; ProductVersion only trims it after the field has
        /// been set to an empty string.
        /// </summary>
        private string mProductVersion = Application.ProductVersion;
        private string mProductNameInRegistry = string.Empty;
        private string mProductVersionInRegistry = string.Empty;
        private bool mOpenGL = false;
        private bool mD3D = false;
        private int mCrashCount = 0;
        private long mCalUptime = 0;
        private long mUptime = 0;
        private int mLocaleID = 0;
        private string mCurrentFileName = "";
        /// <summary>
        /// Empty unless a subclass overrides SeparationChar, so by default switches are separated
        /// only by the line breaks LaunchSendDmp writes.
        /// </summary>
        private string mSeparationChar = "";
        private string mSerialNumber = "";
        private string mServerName = "";
        private string mAlternateDescPage = "";
        private string m_sendDmpExePath;
        private string mOptionsPath = "";
        private string mAppCDATAPath = "";
        private string mMiniDumpPath = "";
        private string mExtraFile = "";
        private Exception mException;
        protected CommandHistoryLogger mCommandHistoryLogger;
        protected RegistryManager mRegistryManager;
        /// <summary>
        /// Static, so the crash-report path runs at most once per process, however many CERManager
        /// instances exist.
        /// </summary>
        private static bool mIsExecuted = false;
        private bool bForDisplay;
        public delegate int UnhandledExceptionFilter(IntPtr lpTopLevelExceptionFilter);

        private ApplicationInformation mApplicationInfo;

        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        public static extern int GetLastError();

        [DllImport("Kernel32.dll",EntryPoint = "SetUnhandledExceptionFilter")] 
        private static extern IntPtr SetUnhandledExceptionFilter(UnhandledExceptionFilter filter); 


        /// <summary>
        /// DumpType is passed as 0 below, the normal minidump with no extra memory, and the user
        /// stream and callback arguments are passed as null.
        /// </summary>
        [DllImport("DBGHELP.DLL")]
        private static extern int MiniDumpWriteDump(
            IntPtr hProcess, int ProcessId, IntPtr hFile, int DumpType,
            ref _MINIDUMP_EXCEPTION_INFORMATION ExceptionParam,
            IntPtr UserStreamParam, IntPtr CallbackParam
            );

        /// <summary>
        /// Handed to MiniDumpWriteDump by reference; field order and types mirror the native
        /// MINIDUMP_EXCEPTION_INFORMATION structure and must stay this way for marshaling.
        /// </summary>
        internal struct _MINIDUMP_EXCEPTION_INFORMATION
        {
            public int ThreadId;
            public IntPtr ExceptionPointers;
            public int ClientPointers;
        }

        /// <summary>
        /// Order matters here: the names are copied before GenerateTempFilename and
        /// CommandHistoryLogger read ShortName, and mRegistryManager must exist before CERParams
        /// uses it.
        /// </summary>
        public CERManager(ApplicationInformation appInfo)
        {
            mApplicationInfo = appInfo;
            mLocaleID = System.Globalization.CultureInfo.CurrentCulture.LCID;
            mProductName = appInfo.ProductName;
            mShortName = appInfo.ShortName;
            mProductNameInRegistry = appInfo.ProductNameInRegistry;
            mProductVersionInRegistry = appInfo.ProductVersionInRegistry;
            // One GUID is shared by the options and custom-data file names, so both files for a
            // run carry the same suffix.
            string unique = Guid.NewGuid().ToString();
            mMiniDumpPath = (string)TemporaryFile.AcquireByName("CER-Dump.dmp");

            // With ShortName "App" this acquires a temporary file named CER-App-<guid>.opt.
            mOptionsPath = GenerateTempFilename(".opt", unique);
            mAppCDATAPath = GenerateTempFilename(".cdata", unique);
            mCommandHistoryLogger = new CommandHistoryLogger(ShortName);
            mRegistryManager = new RegistryManager(appInfo);
            CERParams(false, false);
	    SetGlobalExceptionHandler();
        }

        public static int ExceptionFilter(IntPtr pExceptionInfo)
        {
            return 1;
        }

        private string GenerateTempFilename(string extension, string unique)
        {
            return (string)TemporaryFile.AcquireByName(
                string.Format("CER-{0}-{1}{2}",ShortName,unique, extension)
                );
        }

        /// <summary>
        /// Writes a minidump of the current process to sFile. Returns true once MiniDumpWriteDump
        /// has been called on a valid handle, whatever that call reports, and returns false if
        /// creating the file throws.
        /// </summary>
        protected virtual bool DumpMiniDump(IntPtr pExceptionInfo, string sFile)
        {
            _MINIDUMP_EXCEPTION_INFORMATION exceptionInfo;
            // MiniDumpWriteDump needs the Win32 thread id, not the managed one.
            exceptionInfo.ThreadId = AppDomain.GetCurrentThreadId();
            // A value of 1 tells dbghelp that the exception pointers live in the process being
            // dumped, which here is the current process.
            exceptionInfo.ClientPointers = 1;
            exceptionInfo.ExceptionPointers = pExceptionInfo;
            try
            {
                FileStream fs = System.IO.File.Create(sFile);
                IntPtr stream = fs.SafeFileHandle.DangerousGetHandle();
                if (stream != (IntPtr)0)
                {
                    Process p = Process.GetCurrentProcess();
                    MiniDumpWriteDump(p.Handle, p.Id, stream, 0, ref exceptionInfo, (IntPtr)0, (IntPtr)0);
                    int lastErr = GetLastError();
                    fs.Close();
                    return true;
                }
            }
            catch
            {
                return false;
            }
            return false;
        }

        /// <summary>
        /// Escapes text for HTML or XML. Ampersand is replaced first so that the entities added by
        /// later replacements are not escaped again; for example " &lt;a &amp; b&gt; " becomes
        /// "&amp;lt;a &amp;amp; b&amp;gt;".
        /// </summary>
        public virtual string StripChars(String s)
        { 
             // Trim text.
            String newS = s.Trim();

            // Substitute HTML Special Chars.
            newS = newS.Replace("&", "&amp;");
            newS = newS.Replace("<", "&lt;");
            newS = newS.Replace(">", "&gt;");
            newS = newS.Replace("\"", "&quot;");
            newS = newS.Replace("'", "&#39;");

            return newS;
        }

        /// <summary>
        /// Resolves filename against the directory of the executing assembly, not against the
        /// working directory.
        /// </summary>
        private string GetSiblingPath(string filename)
        {
            Assembly myAssembly = Assembly.GetExecutingAssembly();
            string parentPath = Path.GetDirectoryName(myAssembly.Location);

            return Path.Combine(parentPath, filename);
        }

        /// <summary>
        /// Computed on first use and cached for the lifetime of the instance.
        /// </summary>
        private string SendDmpExePath
        {
            get
            {
                if (m_sendDmpExePath == null)
                {
                    m_sendDmpExePath = GetSiblingPath("senddmp.exe");
                }
                return m_sendDmpExePath;
            }

        }

        public string MiniDumpPath
        {
            get { return mMiniDumpPath; }
        }

        /// <summary>
        /// Returns false without starting anything when fileName does not exist. The process starts
        /// with a hidden window, and success is judged by an exit code of 0.
        /// </summary>
        private bool StartProcess(string fileName, string arguments)
        {
            if (!File.Exists(fileName)) { return false; }

            Process p = new Process();
            p.StartInfo.FileName = fileName;
            p.StartInfo.Arguments = arguments;
            p.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            p.EnableRaisingEvents = true;
            bool isStarted = p.Start();
            // Sometimes a probelm occurs and the process may not start
            // Let's give this another try after waiting for sometime
            if (!isStarted)
            {
                p.Kill();
                p.WaitForExit(10000);
                isStarted = p.Start();
                if (!isStarted)
                {
                    return false;
                }
            }

            return (p.ExitCode == 0);
        }

        /// <summary>
        /// Refreshes the registry uptime and crash count first, so the GetCalendarUptime and
        /// GetCrashCount lines written below carry the updated values.
        /// </summary>
        private bool LaunchSendDmp()
        {
            mRegistryManager.UpdateAccumulatedUptime();
            mRegistryManager.UpdateCrashCount();

            // Create the .opt file
            StreamWriter sw = new StreamWriter(mOptionsPath);
            sw.WriteLine(GetAppXMLInfo());
            sw.WriteLine(GetLocaleID());
            sw.WriteLine(GetCurrentFileName());
            sw.WriteLine(GetDMPFile());
            sw.WriteLine(GetUPIToken());
            sw.WriteLine(GetCADSettingsPath());
            sw.WriteLine(GetSerialNumber());
            sw.WriteLine(GetCalendarUptime());
            sw.WriteLine(GetCrashCount());
            sw.WriteLine(GetAppIcon());
            sw.WriteLine(GetAppIconID());
            sw.WriteLine(GetServerName());
            sw.WriteLine(GetAlternateDescPage());
            sw.WriteLine(GetD3D());
            sw.WriteLine(GetOpenGL());
            // Only written when a file exists at the reserved custom-data path, which an override
            // of WriteCData can fill before this runs.
            if (File.Exists(mAppCDATAPath))
            {
                sw.WriteLine("/APPCDATA " + mAppCDATAPath);
            }
            sw.WriteLine(GetUserData());
            sw.Close();
            
            Assembly myAssembly = Assembly.GetExecutingAssembly();
            string parentPath = Path.GetDirectoryName(myAssembly.Location);

            // Localized reporter resources sit under a folder named after the UI culture; for
            // en-US this gives <assembly dir>\en-US\senddmpRes.dll and <assembly
            // dir>\en-US\CER\thankYou.htm.
            string culture = LocalizationUtils.CurrentUICulture.Name;
            string parentDir = parentPath + "\\" + culture;
            
            string cerDir = parentDir + @"\CER";

            string altResPath = parentDir + "\\senddmpRes.dll";
            string descPath = cerDir + @"\exampleDesc.htm";
            string thanksPath = cerDir + @"\thankYou.htm";
            // Every path is quoted so that directories containing spaces are passed as single
            // arguments.
            string sendDmpArgs = "/ALTRESPATH \"" + altResPath + "\" /SAMPLEDESCALTPATH \""
                + descPath + "\" /ALTTYPGPATH \""
                + thanksPath + "\" /OPTIONSFILE \"" + mOptionsPath + "\"";

            return StartProcess(SendDmpExePath, sendDmpArgs);
        }

        /// <summary>
        /// Only the first call in a process notifies CIPManager, writes custom data and the dump,
        /// and launches the reporter. Every call ends the process: the finally block calls
        /// Environment.Exit(0), including on repeat calls, and an exception first leads to
        /// TerminateProcess.
        /// </summary>
        public bool SendCrashDump(IntPtr exceptionPtr)
        {
            bool bret = false;          
            try
            {
                if (mIsExecuted != true)
                {
                    // Set before any work is done, so a crash inside the reporting steps cannot
                    // run them again.
                    mIsExecuted = true;
                    CIPManager.OnCrash(mApplicationInfo);
                    WriteCData();
                    DumpMiniDump(exceptionPtr, mMiniDumpPath);
                    bret = LaunchSendDmp();   
                }
                else
                    return false;
            }
            catch (Exception)
            {
                Kernel32.TerminateProcess(Kernel32.GetCurrentProcess(), 0);
            }
            finally
            {
                Environment.Exit(0);
            }

            return bret;
        }

        public string AppCDATAPath
        {
            get { return mAppCDATAPath; }
        }

        /// <summary>
        /// Empty hook. An override can write application data to AppCDATAPath, which SendCrashDump
        /// calls before taking the dump, and LaunchSendDmp passes the file on when it exists.
        /// </summary>
        public virtual void WriteCData()
        {
        }

        public virtual void WriteCommandHistory(string commandName)
        {
            mCommandHistoryLogger.LogHistory(commandName);
        }

        public virtual void CloseCommandHistory()
        {
            mCommandHistoryLogger.Close();
        }

        public virtual void DelCommandHistory()
        {
            mCommandHistoryLogger.Delete();
        }

        /// <summary>
        /// Handlers are only hooked on CLR version 4 or later.
        /// Application.SetUnhandledExceptionMode throws once windows have been created, so this
        /// object has to be built before the first form.
        /// </summary>
        public void SetGlobalExceptionHandler()
        {
            if (Environment.Version.Major >= 4)
            {
                // CatchException routes UI-thread exceptions to the ThreadException event instead
                // of the default error dialog.
                System.Windows.Forms.Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
                System.Windows.Forms.Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(this.OnGuiUnhandledException);
                AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(this.OnUnhandledException); 
            }
        }

        public void OnUnhandledException(Object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject need not be an Exception; in that case the cast yields null, and
            // null is stored and passed on.
            OnException(e.ExceptionObject as Exception);
        }

        public void OnGuiUnhandledException(Object sender, ThreadExceptionEventArgs e)
        {
            OnException(e.Exception);
        }

        /// <summary>
        /// Stores the exception for the Exception property, then starts the crash report, which
        /// ends the process.
        /// </summary>
        private void OnException(Exception e)
        {
            mException = e;

            SendCrashDump(Marshal.GetExceptionPointers());
        }

        public virtual string GetCADSettingsPath()
        {
            return "/CADSETTINGSPATH " + mRegistryManager.CADSettingsRegistryKey;
        }

        public virtual string GetCurrentFileName()
        {
            // The path is quoted so that spaces in it are kept; an empty name produces no switch.
            if (CurrentFileName != "")
            {
                return "/DWG \"" + CurrentFileName+ "\"" + SeparationChar;
            }
            return "";
        }

        public virtual string GetUPIToken()
        {
            return "/UPITOKEN "+Application.StartupPath + "\\UPI\\upiconfig.xml"+ SeparationChar ;
        }

        public virtual string GetSerialNumber()
        {
            string serial = this.SerialNumber;
            // An unset serial number is replaced by a fixed placeholder value.
            if (serial == "")
            {
                serial = "111-11111111";
            }

            return "/SERIALNUM " + serial + SeparationChar;
        }

        public virtual string GetServerName()
        {
            return "/SERVER " + ServerName + SeparationChar;
        }

        public virtual string GetCrashCount()
        {
            // Reads the registry count, which LaunchSendDmp has already incremented for this
            // crash.
            mCrashCount = mRegistryManager.GetCrashCount();
            return "/COUNT " + string.Format("{0:D}", mCrashCount) + SeparationChar;
        }

        public virtual string GetCalendarUptime()
        {
            // Refreshes both uptime fields from the registry, but only the calendar value goes
            // into the switch.
            mRegistryManager.GetUptimeData(out mUptime, out mCalUptime);

            return "/CALUPTIME " + string.Format("{0:D}", mCalUptime) + SeparationChar;
        }

        public virtual string GetAppIcon()
        {
            string path = Application.ExecutablePath;
            string appiconstring = "/APPICON " + path + SeparationChar;
            return appiconstring;
        }

        public virtual string GetAppIconID()
        {
            string appicon = "/APPICONID " + string.Format("{0:D}", 32512) + SeparationChar;
            return appicon;
        }

        public virtual string GetAlternateDescPage()
        {
            if (AlternateDescPage != "")
            {
                // AlternateDescPage is appended to the startup path with no separator, so it needs
                // to begin with a backslash to form a valid path.
                return "/SAMPLEDESCALTPATH " + Application.StartupPath + AlternateDescPage + SeparationChar;
            }
            return "";
        }

        public virtual string GetDMPFile()
        {
            string PrmDMPFile = "/DMP " + mMiniDumpPath + SeparationChar;
            return PrmDMPFile;
        }

        public virtual string GetAppXMLInfo()
        {
            // GetApplicationInfo returns an empty string in this class, so by default this is only
            // the product XML.
            string prodinfo = GetProdInfo() + GetApplicationInfo() + SeparationChar;

            return prodinfo;
        }

        /// <summary>
        /// Builds a one-element XML fragment from the registry uptime, locale and versions. The D
        /// specifier formats the numeric locale and uptime; the registry version is a string, so it
        /// is inserted as it is.
        /// </summary>
        public virtual string GetProdInfo()
        {
            mRegistryManager.GetUptimeData(out mUptime, out mCalUptime);

            string prodinfo = "/APPXML <ProductInformation name=\"" + ShortName + "\" "
                + "build_version=\"" + ProductVersion + "\" "
                + string.Format("registry_version=\"{0:D}\" registry_localeID=\"{1:D}\" uptime=\"{2:D}\"/> ", mProductVersionInRegistry, mLocaleID, mUptime)
                + SeparationChar;

            return prodinfo;
        }

        public virtual string GetLocaleID()
        {
            return "/APPLOCALEID " + string.Format("{0:D}", mLocaleID) + SeparationChar;
        }

        public virtual string GetApplicationInfo()
        {
            return "";
        }

        public virtual string GetOpenGL()
        {
            if (mOpenGL)
            {
                return "/OPENGL " + SeparationChar;
            }
            return "";
        }

        public virtual string GetD3D()
        {
            if (mD3D)
            {
                return "/D3D " + SeparationChar;
            }
            return "";
        }

        public virtual string GetExtra()
        {
            if (mExtraFile != "")
            {
                return "/EXTRA " + mExtraFile + SeparationChar;
            }
            return "";
        }

        /// <summary>
        /// Read-only here; only an override can change it from the empty default.
        /// </summary>
        public virtual string SeparationChar
        {
            get
            {
                return mSeparationChar;
            }
        }

        public virtual string GetUserData()
        {
            return "";
        }

        /// <summary>
        /// Points at &lt;assembly dir&gt;\&lt;ShortName&gt;.mlm, the same form CIPManager builds
        /// for its map file.
        /// </summary>
        public string GetMapFilePath()
        {
            // Get the assembly path
            string path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            path = path + "\\" + ShortName + ".mlm";
            return path;
        }

        /// <summary>
        /// Stores the display flag, refreshes the locale from the current culture and adds this
        /// process's uptime to the registry totals.
        /// </summary>
        public void CERParams(bool bForDisplay, bool updateAtCrash)
        {
            this.bForDisplay = bForDisplay;
            mLocaleID = System.Globalization.CultureInfo.CurrentCulture.LCID;
            mRegistryManager.UpdateAccumulatedUptime();
        }
        public Exception Exception
        {
            get
            {
                return mException;
            }
        }

        #region Properties
        public string ProductName
        {
            get
            {
                // Falls back to the WinForms product name when no name was supplied.
                if (mProductName == "") { return Application.ProductName; }
                return mProductName;
            }
            set
            {
                mProductName = value;
            }
        }

        public string ShortName
        {
            get
            {
                if (mShortName == "") { return Application.ProductName; }
                return mShortName;
            }
            set
            {
                mShortName = value;
            }
        }

        public string ProductVersion
        {
            get
            {
                if (mProductVersion == "")
                {
                    string myProductVersion = Application.ProductVersion;
                    //Caution: The Bugfix version is not a part of the regstry key, so Marshal to Formatted Version at Registry
                    this.ProductVersion = myProductVersion.Remove(myProductVersion.LastIndexOf('.'));
                    return this.ProductVersion;
                }
                return mProductVersion;
            }
            set
            {
                mProductVersion = value;
            }
        }

        public string CurrentFileName
        {
            get
            {
                return mCurrentFileName;
            }
            set
            {
                mCurrentFileName = value;
            }
        }

        public string SerialNumber
        {
            get
            {
                return mSerialNumber;
            }
            set
            {
                mSerialNumber = value;
            }
        }

        public string ServerName
        {
            get
            {
                return mServerName;
            }
            set
            {
                mServerName = value;
            }
        }

        public string AlternateDescPage
        {
            get
            {
                return mAlternateDescPage;
            }
            set
            {
                mAlternateDescPage = value;
            }
        }

        public bool OpenGL
        {
            get
            {
                return mOpenGL;
            }
            set
            {
                mOpenGL = value;
            }
        }

        public bool D3D
        {
            get
            {
                return mD3D;
            }
            set
            {
                mD3D = value;
            }
        }

        public string ExtraFile
        {
            get
            {
                return mExtraFile;
            }
            set
            {
                mExtraFile = value;
            }
        }
        #endregion
    }
}
