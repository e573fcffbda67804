// Stand-in for the modelling framework's Win32 wrappers: the process calls, done through .NET.
using System;
using System.Diagnostics;

namespace Autodesk.Catalyst.Components.Core.Win32
{
    public static class Kernel32
    {
        private static readonly IntPtr kCurrentProcess = new IntPtr(-1);

        /// <summary>The pseudo handle of the calling process, as Win32 gives it.</summary>
        public static IntPtr GetCurrentProcess()
        {
            return kCurrentProcess;
        }

        public static bool TerminateProcess(IntPtr hProcess, uint uExitCode)
        {
            if (hProcess != kCurrentProcess)
                return false;
            Environment.Exit((int)uExitCode);
            return true;
        }
    

        /// <summary>Unloads a module; no module is loaded through this stand-in, so it fails as Win32 does for a bad handle.</summary>
        public static bool FreeLibrary(IntPtr hModule)
        {
            return false;
        }
    }
}
