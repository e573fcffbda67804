/*
 * Reads and updates per-user crash statistics under HKEY_CURRENT_USER, at the MiniDump subkey of
 * the product key built from ApplicationInformation. Uptime totals are stored as QWORD values and
 * the crash count as a DWORD. Reads fall back to zero when the key or a value is missing or has
 * another type. The update methods read the current totals through the getters, add to them and
 * write them back, creating the key if needed.
 */
using System;
using System.Diagnostics;
using System.Linq;
using Autodesk.Catalyst.Components.Core.Utility;
using Microsoft.Win32;

namespace Autodesk.Catalyst.Components.Infrastructure
{
    /// <summary>
    /// This class is to provide utilities for registry manipulation
    /// </summary>
    public class RegistryManager
    {
        public RegistryManager(ApplicationInformation appInfo)
        {
            mAppInfo = appInfo;
        }

        public string CADSettingsRegistryKey
        {
            get
            {
                return ProductRegistryKey + Regsitry_Seperator + Regsitry_KeyName_CADManagerControl;
            }
        }

        /// <summary>
        /// With product "Prod" and version "R1" this gives SOFTWARE\Autodesk\Prod\R1, and
        /// MiniDumpRegistryKey appends \MiniDump to it.
        /// </summary>
        public string ProductRegistryKey
        {
            get
            {
                return Regsitry_KeyName_Autodesk + Regsitry_Seperator + 
                    mAppInfo.ProductNameInRegistry + Regsitry_Seperator +
                    mAppInfo.ProductVersionInRegistry;
            }
        }

        public string MiniDumpRegistryKey
        {
            get
            {
                return ProductRegistryKey + Regsitry_Seperator + Regsitry_KeyName_MiniDump;
            }
        }

        /// <summary>
        /// This method will call into registry to get the uptime data
        /// </summary>
        /// <param name="uptime"></param>
        /// <param name="userUptime"></param>
        public void GetUptimeData(out long uptime, out long userUptime)
        {
            uptime = 0;
            userUptime = 0;
            RegistryKey readKey = Registry.CurrentUser.OpenSubKey(MiniDumpRegistryKey);
            if (readKey != null)
            {
                try
                {
                    // GetValue returns a boxed long for a QWORD value; any other stored kind makes
                    // the cast throw, and the catch keeps 0.
                    uptime = (long)readKey.GetValue("AccumulatedUptime", (long)0);
                }
                catch
                { }
                try
                {
                    userUptime = (long)readKey.GetValue("AccumulatedCalUptime", (long)0);
                }
                catch
                { }
                readKey.Close();
            }
        }

        /// <summary>
        /// This method will update accumulated uptime by reading/writing registry
        /// </summary>
        public void UpdateAccumulatedUptime()
        {
            long uptime = 0;
            long accumulatedUptime = 0;
            long calendarUptime = 0;
            long accumulatedCalUptime = 0;
            // Read data from from registry
            GetUptimeData(out accumulatedUptime, out accumulatedCalUptime);

            Process p = Process.GetCurrentProcess();
            // Both figures are converted from milliseconds to 100-nanosecond ticks: 1.5 s of
            // processor time is 1500 ms, stored as 15,000,000.
            uptime = (long)(p.TotalProcessorTime.TotalMilliseconds * 10000);
            // Adds the totals since this process started, not the time since the previous call.
            accumulatedUptime += uptime;
            // Calendar uptime is wall-clock time since the process started, with both ends taken
            // in UTC.
            TimeSpan ts = DateTime.UtcNow - p.StartTime.ToUniversalTime();
            calendarUptime = (long)(ts.TotalMilliseconds * 10000);
            accumulatedCalUptime += calendarUptime;

            // Write data back to registry
            RegistryKey writeKey = Registry.CurrentUser.CreateSubKey(MiniDumpRegistryKey);
            if (writeKey != null)
            {
                writeKey.SetValue("AccumulatedUptime", accumulatedUptime, RegistryValueKind.QWord);
                writeKey.SetValue("AccumulatedCalUptime", accumulatedCalUptime, RegistryValueKind.QWord);
                writeKey.Close();
            }
        }

        /// <summary>
        /// This method will call into registry to get the crashcount
        /// </summary>
        /// <returns></returns>
        public int GetCrashCount()
        {
            RegistryKey readKey = Registry.CurrentUser.OpenSubKey(MiniDumpRegistryKey);
            int crashCount = 0;
            if (readKey != null)
            {
                try
                {
                    // Count is stored as a DWORD, which reads back as an int; any other kind fails
                    // the cast and leaves 0.
                    crashCount = (int)readKey.GetValue("Count", 0);
                }
                catch { }
                finally
                {
                    readKey.Close();
                }
            }
            return crashCount;
        }

        /// <summary>
        /// This method will update crash count by reading from/writing back to registry
        /// </summary>
        public void UpdateCrashCount()
        {
            int crashcount = GetCrashCount();
            crashcount++;
            // CreateSubKey opens the key or creates it, so the first recorded crash writes 1.
            RegistryKey writeKey = Registry.CurrentUser.CreateSubKey(MiniDumpRegistryKey);
            
            try
            {
                writeKey.SetValue("Count", crashcount, RegistryValueKind.DWord);
            }
            catch { }
            finally
            {
                writeKey.Close();
            }
        }

        /// <summary>
        /// These are public, static and writable, so changing one changes every key path the
        /// properties above build.
        /// </summary>
        public static string Regsitry_KeyName_Autodesk = @"SOFTWARE\Autodesk";
        public static string Regsitry_KeyName_CADManagerControl = "CadManagerControl";
        public static string Regsitry_KeyName_MiniDump = "MiniDump";
        public static string Regsitry_Seperator = @"\";

      
        private ApplicationInformation mAppInfo;
    }
}
