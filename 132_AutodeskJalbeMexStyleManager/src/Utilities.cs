/*
 * Shared helpers: formatting localized strings, finding help, starting and stopping the Inventor
 * application over COM, and copying folders. An Apprentice server in oApprentice answers edition
 * and help questions without a full application. oApp holds the late-bound application object:
 * GetRunningInventor fills it and KillInventor clears it. String loading does not throw for a
 * missing resource; it falls back to an empty format, so callers get an empty string instead.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Diagnostics;
using System.Globalization;
using System.Resources;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using System;
using System.Reflection;
using Inventor;

namespace Autodesk.JalbeMex.StyleManager
{
    public class Utilities
    {
        /// <summary>
        /// Created when the class is first used; IsInventorLT and DisplayHelpTopic rely on it.
        /// </summary>
        public static Inventor.ApprenticeServerComponent oApprentice = new Inventor.ApprenticeServerComponent();
        /// <summary>
        /// Holds the application that GetRunningInventor attached to or created; it starts as a
        /// plain object and KillInventor resets it to null.
        /// </summary>
        public static object oApp = new object();
        public static bool DebugBuild
        {
            get
            {
                return false;
            }
        }
        /// <summary>
        /// Loads the HelpFileNameN resource and fills {0} with the product major version of the
        /// executing assembly and {1} with 0. For product version 17.x the arguments are "17" and
        /// "0". Any exception gives an empty string.
        /// </summary>
        public static string HelpFileName
        {
            get
            {
                string sReturn = string.Empty;
                int major, minor;
                try
                {
                    //Get the product version of the application
                    major = FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location).ProductMajorPart;
                    minor = 0;

                    //built the name based on the App version resource string
                    ResourceManager mgr = StyleManager.StyleResources;
                    string strName = "HelpFileNameN";
                    string item0 = major.ToString();
                    string item1 = minor.ToString();
                    string item2 = "";
                    sReturn = SafeLoadString(ref mgr, ref strName, ref item0, ref item1, ref item2);
                }
                catch
                {
                    //do nothing - as this will give the blank string back
                    sReturn = string.Empty;
                }

                //send back the string
                return sReturn;

            }
        }
        /// <summary>
        /// Returns an empty string if any argument is null. A missing or unreadable resource
        /// becomes an empty format, so the result is empty; otherwise item0 to item2 replace {0} to
        /// {2}. Example: a resource "Version {0}.{1}" with "17", "0", "" yields "Version 17.0". A
        /// format using a placeholder above {2} makes string.Format throw, because that call is
        /// outside the try.
        /// </summary>
        public static string SafeLoadString(ref ResourceManager mgr, ref string strName, [Optional, DefaultParameterValue("")] ref string item0, [Optional, DefaultParameterValue("")] ref string item1,
            [Optional, DefaultParameterValue("")] ref string item2)
        {
            if (((mgr != null) && (strName != null)) && ((item0 != null) && (item1 != null)) && (item2 != null))
            {
                string sOut = null;
                try
                {
                    sOut = mgr.GetString(strName);
                }
                catch
                {
                    sOut = string.Empty;
                }

                if (sOut == null)
                {
                    sOut = string.Empty;
                }
                return string.Format(sOut, item0, item1, item2);
            }
            return string.Empty;
        }

        /// <summary>
        /// First tries to attach to a running instance by class name. If that throws, it tries up
        /// to three times to create one, stopping at the first success, then waits a fixed 30
        /// seconds. After that it makes a created instance silent and hidden. The result may be
        /// null when every attempt fails.
        /// </summary>
        public static object GetRunningInventor()
        {
            CultureInfo cultureInfo = new CultureInfo("en-US");
            // The thread's culture is not restored afterwards, so later formatting on this thread
            // follows en-US rules.
            Thread.CurrentThread.CurrentCulture = cultureInfo;
            try
            {
                oApp = null;
                oApp = Interaction.GetObject(null, "Inventor.Application");
            }
            catch (System.Exception ex)
            {
                // The AppStarting cursor stays up through the creation attempts and the wait, then
                // goes back to the default cursor.
                Cursor.Current = Cursors.AppStarting;
                bool bStarted = false;
                int i;
                for (i = 0; i <= 2; i++)
                {
                    //Try again several times...not sure why, but it works.
                    if (!bStarted)
                    {
                        bStarted = GetRunningInventorHelper();                        
                    }
                }
                System.Threading.Thread.Sleep(30000);
                Cursor.Current = Cursors.Default;
                if (!(oApp == null))
                {
                    // Set late-bound on the created instance; silent operation and an invisible
                    // window keep it from showing anything to the user.
                    NewLateBinding.LateSet(oApp, null, "SilentOperation", new object[] { true }, null, null);
                    NewLateBinding.LateSet(oApp, null, "Visible", new object[] { false }, null, null);
                }
            }
            return oApp;
        }

        /// <summary>
        /// Creates a new application through the InventorUtilities factory with a security argument
        /// for the LT edition, or directly by class name otherwise. Returns false on any exception
        /// and leaves oApp as it was.
        /// </summary>
        static bool GetRunningInventorHelper()
        {
            bool bReturn = true;
            try
            {
                if (IsInventorLT())
                {
                    string sLtSecurity = "LT=<LT_SECURITY_CODE>";
                    object ltCOM = Interaction.CreateObject("InventorUtilities.Utilities", "");
                    oApp = (Inventor.Application) NewLateBinding.LateGet(ltCOM, null, "CreateApplication", new object[] { sLtSecurity }, null, null, null);
                }
                else
                {
                    oApp = Interaction.CreateObject("Inventor.Application", "");
                }
            }
            catch
            {
                bReturn = false;
            }
            return bReturn;
        }

        /// <summary>
        /// Asks the held application to quit only if it has no open documents, then tries to kill
        /// each process named Inventor whether or not it is the held one. An exception ends the
        /// remaining steps and is swallowed. oApp is cleared and the cursor is reset in all cases.
        /// </summary>
        public static void KillInventor()
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // The document count is compared with 0 through late-bound object comparison with
                // text comparison off, so the count's run-time type does not matter.
                if ((oApp != null) && Operators.ConditionalCompareObjectEqual(NewLateBinding.LateGet(NewLateBinding.LateGet(oApp, null, "Documents", new object[0], null, null, null), null, "Count", new object[0], null, null, null), 0, false))
                {
                    NewLateBinding.LateCall(oApp, null, "Quit", new object[0], null, null, null, true);
                }
                Process[] localProcessesByName = Process.GetProcessesByName("Inventor");
                int i = 0;
                while (i < localProcessesByName.Length)
                {
                    Process process = localProcessesByName[i];
                    process.Kill();
                    i++;
                }
            }
            catch 
            {
                
            }
            oApp = null;
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Passes the starting destination down as a fixed reference so the recursive copy can skip
        /// it when it lies inside the source. Returns true only if every entry was copied.
        /// </summary>
        public static bool CopyDirectory(ref string sourceDirectory, ref string destinationDirectory, [Optional, DefaultParameterValue(true)] ref bool recursive)
        {
            bool copied;
            string originalDestDirectory = destinationDirectory;
            copied = SafeCopyDirectory(ref sourceDirectory, ref destinationDirectory, ref originalDestDirectory, ref recursive);
            return copied;
        }
        
        /// <summary>
        /// Creates the destination if needed and then copies each source entry: subfolders by
        /// recursion when recursive is set, files with File.Copy overwriting existing ones. Null
        /// paths, any exception, or a failed child give false, and anything already copied stays in
        /// place.
        /// </summary>
        static bool SafeCopyDirectory(ref string sourceDirectory, ref string destinationDirectory, ref string originalDestDirectory, [Optional, DefaultParameterValue(true)] ref bool recursive)
        {
            if((sourceDirectory == null ) || (destinationDirectory == null))
            {
                return false;
            }
            // The check is case-insensitive, so the original destination folder met as a source,
            // at any depth, is skipped. Below the top level the loop skips it before recursing.
            if (Strings.LCase(sourceDirectory).Equals(Strings.LCase(originalDestDirectory)))
            {
                return false;
            }
            try
            {
                if (!Directory.Exists(destinationDirectory))
                {
                    Directory.CreateDirectory(destinationDirectory);
                }
                string[] entries = Directory.GetFileSystemEntries(sourceDirectory);
                for (int i = 0; i < entries.Length; i++)
                {
                    string entry = entries[i];
                    string fileName = System.IO.Path.GetFileName(entry);
                    string path = System.IO.Path.Combine(destinationDirectory, fileName);
                    if (recursive && Directory.Exists(entry))
                    {
                        // Example: copying C:\Data into C:\Data\Copy lists C:\Data\Copy as an
                        // entry; it is passed over instead of being copied into itself.
                        if (!Strings.LCase(entry).Equals(Strings.LCase(originalDestDirectory)) && !SafeCopyDirectory(ref entry, ref path, ref originalDestDirectory, ref recursive))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        System.IO.File.Copy(entry, path, true);
                    }
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Adds a separator to both paths before expanding them, so C:\Ab does not count as being
        /// under C:\A, because C:\Ab\ does not start with C:\A\. A path counts as a subdirectory of
        /// itself, and the match ignores case.
        /// </summary>
        public static bool IsSubDirectory(ref string strRootPath, ref string strSubPath)
        {
            string sSep;
            string sRoot;
            string sSub;
            sSep = System.IO.Path.DirectorySeparatorChar.ToString();
            sRoot = System.IO.Path.GetFullPath(strRootPath + sSep);
            sSub = System.IO.Path.GetFullPath(strSubPath + sSep);
            return sSub.StartsWith(sRoot, StringComparison.OrdinalIgnoreCase);
        }

        public static bool IsInventorLT()
        {
            // Return true when the product edition is the LT edition
            ProductEditionEnum oProdType;
            // The edition comes from the Apprentice server, so no running application is needed.
            oProdType = oApprentice.SoftwareVersion.ProductEdition;
            if (oProdType == ProductEditionEnum.kProductEditionLTEdition)
                return true;
            return false;
        }

        public static void DisplayHelpTopic(ref string FileName, ref string TopicName)
        {
            // Display HTML based help topics, 
            // Filename is the name of the file on the Web Help directory, TopicName is the name of the HTML label to
            // jump to
            if (oApprentice != null)
            {
                // Help goes through the Apprentice server's help manager; with no server or no
                // help manager, the call does nothing.
                HelpManager objHelpMgr;
                objHelpMgr = oApprentice.HelpManager;
                if (objHelpMgr != null)
                {
                    objHelpMgr.DisplayHelpTopic(FileName, TopicName);
                }
            }
        }
    }
}
