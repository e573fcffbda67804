/*
 * Picks which installed application and startup profile should open a dwg or dxf file, based on
 * the drawing type read from the file. Open reads the type from the file header and opens the
 * drawing database only when the header gives Unknown. It then walks a fixed preference list of
 * installed application paths for that type. SetOpenResult turns the chosen path, profile and
 * reuse flag into an OpenResultData, and FindProcess checks whether that executable is already
 * running, through a WMI query first and a process-name scan if the query throws. Open starts no
 * process itself; when no path is chosen, the result asks for a shell open.
 */
using System;
using System.Diagnostics;
using System.Management;
using System.IO;
using System.Collections.Generic;


using Connectivity.Services.Document;
using Connectivity.Request.Document.Services;
using Connectivity.Request.Document.Currency;
using Connectivity.Request.Document.Currency.ExtensionHandler;
using Connectivity.Request.Runtime;

namespace Connectivity.Request.ExtensionHandler.Autocad.Internal
{
    /// <summary>
    /// Open file extension handler for Autodesk file types.
    /// </summary>
    [ExtensionHandlerAttribute(new string[] { "dwg", "dxf" }, FileOwner = FileOwner.AutoCAD)]
    public class OpenExtensionHandler : IOpenExtensionHandler
    {
        // Each profile constant begins and ends with a space and quotes the profile name after /p,
        // so it can be put directly in front of the quoted file path to form the command-line
        // arguments.
        public const string ACE_PROFILE   = " /p \"<<ACADE>>\" ";
        public const string ACM_PROFILE   = " /p \"<<ACADMPP>>\" ";
        public const string MDT_PROFILE   = " /p \"<<MCADPP>>\" ";
        public const string CIVIL3D_PROFILE = " /p \"<<Unnamed Profile>>\" ";
        public const string ACAD_PROFILE  = " /p \"<<VANILLA>>\" ";

        // Created on the first FindProcess call and kept for the life of the handler; the query
        // itself runs again on every Get call.
        private ManagementObjectSearcher m_searcher;
        // Filled only when the WMI query throws, then reused by later fallback checks on this
        // instance, so it holds the process list as of that first fallback.
        private Process[] m_acadProcesses;
        
        /// <summary>
        /// Finds project files.
        /// </summary>
        /// <param name="rContext">Session.</param>
        /// <param name="fv">File version.</param>
        /// <param name="selectedFileFolder">Directory of open file.</param>
        /// <returns>Project file list.</returns>
        public List<PluginOperationNode> GetProjectFiles(RequestContext rContext, Connectivity.Services.Document.FileVersion fv, Connectivity.Services.Document.Folder selectedFileFolder)
        {
            // Returns null, so no project file list is supplied for these file types.
            return null;
        }
        /// <summary>
        /// Opens AutoCAD file.
        /// </summary>
        /// <param name="rContext">Session.</param>
        /// <param name="editAbility">Edit ability.</param>
        /// <param name="opNode">PluginOperationNode</param>
        /// <param name="projNode">Project Node.</param>
        /// <returns>Open results.</returns>
        public OpenResultData Open(RequestContext rContext, EditAbility editAbility, PluginOperationNode opNode, PluginOperationNode projNode)
        {
            // Stays null, and is returned as null, when the local path is empty.
            OpenResultData resultData = null;

            // Despite its name, this holds the bare local path; the quoted form is built later as
            // fileEscaped.
            string fileWithQuotes = opNode.LocalPath;

            FixReferenceUtils fixReferenceUtils = new FixReferenceUtils(rContext);

            ApplicationLocations applicationLocations = new ApplicationLocations(rContext);

            // Only an exactly empty path skips the work; the test is an ordinal comparison with
            // string.Empty.
            if (fileWithQuotes != string.Empty)
            {
                resultData = new OpenResultData();
                resultData.FileToOpen = fileWithQuotes;

                DwgFileType fileType = DwgFileType.Acad;
                try
                {
                    // The header check is tried first; only when it cannot tell the type is the
                    // drawing database opened, with FileShare.ReadWrite, and closed again after
                    // its type is read.
                    fileType = DwgDatabase.GetFileTypeByHeader(fileWithQuotes);

                    if (fileType == DwgFileType.Unknown)
                    {
                        DwgDatabase dwgDatabase = new DwgDatabase(fixReferenceUtils, fileWithQuotes, FileShare.ReadWrite);
                        fileType = dwgDatabase.GetDwgFileType();
                        dwgDatabase.Close();
                    }
                }
                catch (Exception x)
                {
                    // Any failure while reading the type ends the call here, with FileToOpen and
                    // ErrorMessage set but no application path, argument or shell flag.
                    resultData.ErrorMessage = x.Message;
                    return resultData;
                }

                // Quoting keeps a path with spaces as one argument, e.g. My Files\a.dwg becomes
                // "My Files\a.dwg".
                string fileEscaped = "\"" + fileWithQuotes + "\"";

                // The switch below treats a null lookup result as that application not being
                // present and tests only for null.
                string civil3dPath = applicationLocations.GetAutoCADCivil3dPath();
                string aceCadPath = applicationLocations.GetAutoCADElectricalPath();
                string acmCadPath = applicationLocations.GetAutoCADMechanicalPath();
                string mdtCadPath = applicationLocations.GetMechanicalDesktopPath();
                string acadPath = applicationLocations.GetAutoCADPath();
                string anyAvailableAcadPath = applicationLocations.GetAnyAvailableAutoCADPath();
                

                //## Path for the application in which the file is to be opened.
                string usePath = null;

                //## Whether to use an already running instance of the application.
                bool bUseRunningSession = false;

                //## Profile to load when starting an application.
                string profile = string.Empty;

                // Each drawing type has its own preference order: the matching application gets
                // its own profile and may reuse a running session, and acadPath may reuse a
                // session with no profile. The remaining fallbacks start a new instance with
                // ACAD_PROFILE. A type with no case here, such as Unknown, leaves usePath null and
                // so falls to a shell open.
                switch (fileType)
                {
                    // Example: with no aceCadPath but an acadPath, usePath becomes acadPath,
                    // profile stays empty and a running session may be reused.
                    case DwgFileType.Ace:
                    {
                        if (aceCadPath != null)
                        {
                            usePath = aceCadPath;
                            profile = ACE_PROFILE;
                            bUseRunningSession = true; 
                        }
                        else if (acadPath != null)
                        {
                            usePath = acadPath;
                            bUseRunningSession = true; 
                        }
                        else if (civil3dPath != null)
                        {
                            usePath = civil3dPath;
                            profile = ACAD_PROFILE;
                        }
                        else if (mdtCadPath != null)
                        {
                            usePath = mdtCadPath;
                            profile = ACAD_PROFILE;
                        }
                        else if (acmCadPath != null)
                        {
                            usePath = acmCadPath;
                            profile = ACAD_PROFILE;
                        }

                        break;
                    }

                    case DwgFileType.Civil3d:
                    {
                        if (civil3dPath != null)
                        {
                            usePath = civil3dPath;
                            profile = CIVIL3D_PROFILE;
                            bUseRunningSession = true; 
                        }
                        else if (acadPath != null)
                        {
                            usePath = acadPath;
                            bUseRunningSession = true; 
                        }
                        else if (aceCadPath != null)
                        {
                            usePath = aceCadPath;
                            profile = ACAD_PROFILE;
                        }
                        else if (mdtCadPath != null)
                        {
                            usePath = mdtCadPath;
                            profile = ACAD_PROFILE;
                        }
                        else if (acmCadPath != null)
                        {
                            usePath = acmCadPath;
                            profile = ACAD_PROFILE;
                        }
                        break;
                    }

                    case DwgFileType.Acm:
                    {
                        if (acmCadPath != null)
                        {
                            usePath = acmCadPath;
                            profile = ACM_PROFILE;
                            bUseRunningSession = true; 
                        }
                        else if (mdtCadPath != null)
                        {
                            // Unlike the other fallbacks, the mdtCadPath fallback keeps
                            // ACM_PROFILE rather than ACAD_PROFILE, and it does not reuse a
                            // running session.
                            usePath = mdtCadPath;
                            profile = ACM_PROFILE;
                        }
                        else if (acadPath != null)
                        {
                            usePath = acadPath;
                            bUseRunningSession = true; 
                        }
                        else if (aceCadPath != null)
                        {
                            usePath = aceCadPath;
                            profile = ACAD_PROFILE;
                        }
                        else if (civil3dPath != null)
                        {
                            usePath = civil3dPath;
                            profile = ACAD_PROFILE;
                        }
                        break;
                    }

                    case DwgFileType.Mdt:
                    {
                        if (mdtCadPath != null)
                        {
                            usePath = mdtCadPath;
                            profile = MDT_PROFILE;
                            bUseRunningSession = true; 
                        }
                        else if (acadPath != null)
                        {
                            usePath = acadPath;
                            bUseRunningSession = true; 
                        }
                        else if (aceCadPath != null)
                        {
                            usePath = aceCadPath;
                            profile = ACAD_PROFILE;
                        }
                        else if (acmCadPath != null)
                        {
                            usePath = acmCadPath;
                            profile = ACAD_PROFILE;
                        }
                        else if (civil3dPath != null)
                        {
                            usePath = civil3dPath;
                            profile = ACAD_PROFILE;
                        }
                        break;
                    }
                    case DwgFileType.Acad:
                    {
                        // Set before the path checks, so it stays true even when neither path
                        // exists; SetOpenResult then ignores it because usePath is null.
                        bUseRunningSession = true; 

                        if (acadPath != null)
                        {
                            usePath = acadPath;
                        }
                        else if (anyAvailableAcadPath != null)
                        {
                            usePath = anyAvailableAcadPath;

                            // When the fallback path is the same executable as one of the
                            // specialised installs, compared case-insensitively, it is given
                            // ACAD_PROFILE; a null specialised path never compares equal here.
                            if (string.Compare(usePath, aceCadPath, true) == 0 || string.Compare(usePath, acmCadPath, true) == 0 ||
                                string.Compare(usePath, mdtCadPath, true) == 0 || string.Compare(usePath, civil3dPath, true) == 0)
                            {
                                profile = ACAD_PROFILE;
							}
						}
						break;
					}
                }
                
                // fileEscaped, not the bare path, is what goes into the arguments.
                SetOpenResult(usePath, resultData, bUseRunningSession, profile, fileEscaped);
            }

            return resultData;
        }

        /// <summary>
        /// Assigns results data from extention handler.
        /// </summary>
        /// <param name="usePath">Application path.</param>
        /// <param name="resultData">File Results data.</param>
        /// <param name="bUseRunningSession">True if using running seesion.</param>
        /// <param name="profile">Application profile.</param>
        /// <param name="fileWithQuotes">File to open.</param>
        private void SetOpenResult(string usePath, OpenResultData resultData, bool bUseRunningSession, string profile, string fileWithQuotes)
        {
            // A null path means no suitable install was chosen in Open.
            if (usePath != null)
            {
                bool bFoundProcess = false;
                // If the flag has been set, see if the application is already running and don't start a new instance.
                if (bUseRunningSession)
                {
                    // FoundProcess is written only when reuse is requested; otherwise it keeps its
                    // default.
                    bFoundProcess = FindProcess(usePath);
                    resultData.FoundProcess = bFoundProcess;
                }

                // otherwise, pass the profile and the file as arguments so the application
                // loads the correct profile.
                if (!bFoundProcess)
                {
                    // Example: ACAD_PROFILE with "a.dwg" gives  /p "<<VANILLA>>" "a.dwg", and an
                    // empty profile leaves just the quoted path. When a running process was found,
                    // Argument is left unset and the profile is not used.
                    string exeArguments = profile + fileWithQuotes;
                    resultData.Argument = exeArguments;
                }

                // ApplicationPath is set whether or not a running process was found.
                resultData.ApplicationPath = usePath;
            }
            // Otherwise, handle it by using the shell.
            else
            {
                // No ApplicationPath or Argument is set on this branch; FileToOpen, set in Open,
                // stays the only target in the result.
                resultData.OpenFileUsingShell = true;
                resultData.ProcessStartInfoVerb = "open";
            }
        }

        /// <summary>
        /// Opens a file using the 'Open' verb.
        /// </summary>
        /// <param name="fileToEdit">File to open.</param>
        private void OpenFileUsingShell(string fileToEdit)
        {
            // Starts the file through its registered open verb directly, apart from the
            // OpenResultData flow used by Open.
            ProcessStartInfo processInfo = new ProcessStartInfo();
            processInfo.FileName = fileToEdit;
            processInfo.Verb = "open";

            Process.Start(processInfo);
        }

        /// <summary>
        /// Finds the process.
        /// </summary>
        /// <param name="usePath">Application path.</param>
        /// <returns>True if found, else false.</returns>
        private bool FindProcess(string usePath)
        {
            bool bFoundProcess = false;

            // first see if acad is already running with the path we're using.
            try
            {
                // The LIKE pattern matches any executable path ending in acad.exe, so processes in
                // other folders are filtered out by the exact path comparison below.
                if (m_searcher == null)
                {
                    m_searcher = new
                        System.Management.ManagementObjectSearcher
                        ("root\\CIMV2",
                         "SELECT * FROM Win32_Process WHERE ExecutablePath like '%acad.exe'");
                }
                foreach (System.Management.ManagementObject process in m_searcher.Get())
                {
                    // A process whose ExecutablePath is null makes the FileInfo constructor throw,
                    // which sends control to the process-name fallback.
                    string foundExePath = (string)process["ExecutablePath"];
                    FileInfo fileInfo = new FileInfo(foundExePath);
                    // FullName normalises the reported path before the case-insensitive comparison
                    // with usePath, and Exists skips paths that no longer point to a file.
                    if (fileInfo.Exists && string.Compare(fileInfo.FullName, usePath, true) == 0)
                    {
                        bFoundProcess = true;
                        break;
                    }
                }
            }
            catch (Exception )
            {
                // Fallback for when the WMI query fails: it looks up processes named acad and
                // compares each one's main module path case-insensitively.
                try
                {
                    if (m_acadProcesses == null)
                    {
                        m_acadProcesses = Process.GetProcessesByName("acad");
                    }

                    foreach (Process proc in m_acadProcesses)
                    {
                        if (string.Compare(proc.MainModule.FileName, usePath, true) == 0)
                        {
                            bFoundProcess = true;
                            break;
                        }
                    }
                }
                catch (Exception )
                {
                    // Any failure here, such as a process whose main module cannot be read, ends
                    // the search; no match can have been found at that point, so this returns
                    // false.
                    return bFoundProcess;
                }
            }

            return bFoundProcess;
        }
    }
}
