using System;
using System.Linq;
using Autodesk.Catalyst.Components.RemotingSupport;
using System.Diagnostics;
using System.Reflection;
using System.IO;

namespace Autodesk.Catalyst.Freeway.Components.FusionRemoteControl
{
    /// <summary>
    /// responsible for controlling the application lifecycle.
    /// has the logic to launch internal or external instances
    /// </summary>
    public class FusionRemoteConnector : BaseRemoteConnector
    {


        /// <summary>
        /// we just launch another copy of Fusion.exe here
        /// </summary>
        /// <param name="args"></param>
        public int LaunchNewInstance(string[] args)
        {
            // Returns the started process id, or -1 when nothing was launched, including when no
            // arguments remain after the executable path.
            int retVal = -1;
            Process process = null;

            Assembly curAsm = Assembly.GetExecutingAssembly();

            string csLocation = curAsm.Location; //will be chasis/bin/freeway/release/x86/
            string casDirectoryPath = Path.GetDirectoryName(csLocation);
            string casDirectoryPathToLower = casDirectoryPath.ToLower();

            bool isReleaseBuild = false;
            bool isDebugBuild = false;
            
            string csPath = null;

            // Release and debug are both matched anywhere in the path, so platform subfolders are detected.
            if (casDirectoryPathToLower.Contains(@"bin\freeway\release"))
            {
                isReleaseBuild = true;
            }

            if(casDirectoryPathToLower.Contains(@"bin\freeway\debug"))
            {
                isDebugBuild = true;
            }

            string mfullCommandLine;
            mfullCommandLine = System.Environment.CommandLine;

            string[] fullcommand = System.Environment.GetCommandLineArgs();
            string mApplicationPath = fullcommand[0];

            string applicationPath = string.Format("\"{0}\" ", mApplicationPath);

            // Uses the caller's arguments, each quoted; without arguments, the current command line
            // is forwarded with the quoted executable path plus its trailing space stripped.
            string cleanCommandLine = args != null
                ? string.Join(" ", args.Select(a => string.Format("\"{0}\"", a)).ToArray())
                : mfullCommandLine.Replace(applicationPath, "");

            // Development builds start through a batch script that sets up the environment instead
            // of starting the executable directly.
            if (isReleaseBuild || isDebugBuild)
            {
                if(isReleaseBuild)
                {
                    // The script path is built from the lowercased directory, so its casing
                    // differs from disk; this relies on Windows paths being case-insensitive.
                    csPath = casDirectoryPathToLower.Replace(@"bin\freeway\release\x86", @"Applications\Freeway\Environment\Release Application x86.bat");
                }

                if(isDebugBuild)
                {
                    csPath = casDirectoryPathToLower.Replace(@"bin\freeway\debug\x86", @"Applications\Freeway\Environment\Debug Application x86.bat");
                }

                string quotedPath = string.Format("\"{0}\"", csPath);



                // A launch with no arguments is never attempted, so a bare restart is not possible
                // through this method.
                if (csPath.Length > 0 && cleanCommandLine.Length > 0)
                {
                    process = Process.Start(quotedPath, cleanCommandLine);
                }
            }
            else if (cleanCommandLine.Length > 0)
            {
                // Outside development folders, the executable next to this assembly is started.
                csPath = casDirectoryPath + "\\Inventor Fusion.exe";
                string quotedPath = string.Format("\"{0}\"", csPath);                

                if (csPath.Length > 0 && cleanCommandLine.Length > 0)
                {
                    process = Process.Start(quotedPath, cleanCommandLine);
                }
            }

            if (process != null)
            {
                retVal = process.Id;
            }

            return retVal;
        }

    }

}
