using System;
using System.Linq;
using System.Security.Permissions;
using Autodesk.Catalyst.Components.RemotingSupport;
using Autodesk.Catalyst.Components.Core;
using Win32 = Autodesk.Catalyst.Components.Core.Win32;
using System.Diagnostics;

namespace Autodesk.Catalyst.Freeway.Components.FusionRemoteControl
{
	/// <summary>
    /// Remotable object to open files from within the Inventor
	/// </summary>
	public class FusionRemoteObject : MarshalByRefObject
    {
        /// <summary>
        /// Private window message value that the main window is expected to handle to open pending
        /// startup files.
        /// </summary>
        private const uint WM_DOA_STARTUP_FILES = 32770u;

        /// <summary>
        /// an stored up local service (mannually setted, to allow event service of the FusionConnector to funciton
        /// atthough, it look kind of, weird, this is the better way that wont introduce too much of a haga
        /// </summary>
        public static Autodesk.Catalyst.Components.Framework.Objects.Application mApplication;
        /// <summary>
        /// Shared by every instance and incremented before each use, so the first cookie is 1 and
        /// each launch entry gets a new key.
        /// </summary>
        static int LauncherCookie;
        /// <summary>
        /// this has to take a parameter as void, otherwise Inventor cant even connect to it
        /// </summary>
        public FusionRemoteObject()
        {
        }
        public void SetApplication(Autodesk.Catalyst.Components.Framework.Objects.Application application)
        {
            mApplication = application;
        }
        /// <summary>
        /// this is to be called by inventor, using Inventor's file open
        /// </summary>
        /// <param name="csFullPath"></param>
        /// <returns></returns>
        public bool OpenFileFromInventor(string csFullPath)
        {
            return OpenFile(csFullPath);
        }
        public bool OpenFile(string csFullPath)
        {
            // The launch info must be recorded before the message is posted, because the window
            // looks it up by the cookie in the message.
            mApplication.AddLaunchInfo(++LauncherCookie, csFullPath);

            Win32.User32.PostMessage(
                mApplication.MDIParent.Window.Handle,
                WM_DOA_STARTUP_FILES,
                0, LauncherCookie);

            return true;
        }
        public bool OpenFileWithArgs(string[] args, ref int processId)
        {
            // The caller always receives this process id, even when the call returns false.
            processId = System.Diagnostics.Process.GetCurrentProcess().Id;

            if (args == null || args.Count() < 1)
                return false;

            string mApplicationPath = mApplication.CommandLineManager.Parser.ApplicationName;

            mApplication.AddLaunchInfo(++LauncherCookie, args[0]);

            // One slot more than the arguments, because slot 0 holds the application name, for
            // example three arguments give four slots.
            int lCommandLineArgCount = args.Count() + 1;

            string[] fullcommand = new string[lCommandLineArgCount];
            fullcommand[0] = mApplicationPath;
            // carry over the rest of the command line
            // skipping the arg[0], which should be a file path, or directory path here
            int launcherId = 0;
            string str = null;

            bool bValidExtArgExe = false;

            for (int i = 1; i < lCommandLineArgCount; i++)
            {
                // Arguments are copied one position later, so args[0], the file or folder, becomes
                // fullcommand[1].
                fullcommand[i] = args[i - 1]; ;

                if (fullcommand[i].Contains("extapp"))
                {
                    str = args[i-1];
                    str = str.ToLower();

                    bValidExtArgExe = str.Contains("autocad")
                        || str.Contains("inventor");

                    if (bValidExtArgExe)
                    {
                        // The next cookie is taken once the file message is posted; if
                        // several arguments match, each overwrites the same key and only the last
                        // one is kept.
                        launcherId = LauncherCookie + 1;
                        mApplication.AddLaunchInfo(launcherId, fullcommand[i]);
                    }
                }

            }

            // The command line is replaced before the message is posted, so the window sees the
            // new arguments when it handles it.
            mApplication.CommandLineManager.ReInitializeWithNewCommandLine(fullcommand);

            //to make sure the same process if affected, ensured the code is invoked from the correct thread
            Win32.User32.PostMessage(
                mApplication.MDIParent.Window.Handle,
                WM_DOA_STARTUP_FILES,
                0, LauncherCookie);

            if (launcherId != 0)
                LauncherCookie = launcherId;

            if (bValidExtArgExe)
            {
                Win32.User32.PostMessage(
                    mApplication.MDIParent.Window.Handle,
                    WM_DOA_STARTUP_FILES,
                    0, launcherId);
            }


            return true;
        }

    }
}
