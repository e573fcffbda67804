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
    

        private static readonly System.Collections.Generic.Dictionary<IntPtr, System.Threading.EventWaitHandle> sEvents = new System.Collections.Generic.Dictionary<IntPtr, System.Threading.EventWaitHandle>();

        /// <summary>Opens a named event another program made; zero when there is none.</summary>
        public static IntPtr OpenEvent(uint dwDesiredAccess, bool bInheritHandle, string lpName)
        {
            System.Threading.EventWaitHandle handle;
            if (!System.Threading.EventWaitHandle.TryOpenExisting(lpName, out handle))
                return IntPtr.Zero;
            IntPtr hEvent = handle.SafeWaitHandle.DangerousGetHandle();
            sEvents[hEvent] = handle;
            return hEvent;
        }

        public static bool SetEvent(IntPtr hEvent)
        {
            System.Threading.EventWaitHandle handle;
            return sEvents.TryGetValue(hEvent, out handle) && handle.Set();
        }

        public static bool CloseHandle(IntPtr hObject)
        {
            System.Threading.EventWaitHandle handle;
            if (!sEvents.TryGetValue(hObject, out handle))
                return false;
            sEvents.Remove(hObject);
            handle.Dispose();
            return true;
        }

        /// <summary>Unloads a module; no module is loaded through this stand-in, so it fails as Win32 does for a bad handle.</summary>
        public static bool FreeLibrary(IntPtr hModule)
        {
            return false;
        }
    }
}
