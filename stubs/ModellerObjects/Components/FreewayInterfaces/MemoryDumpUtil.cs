// Stand-in for the modeller's memory monitoring: while started, each dump appends a line of the
// process's memory figures ("user:time:managed bytes:working set") to a text report in the temporary
// folder; the spreadsheet name is the report's beside it.
using System;
using System.Diagnostics;
using System.IO;

namespace Autodesk.Catalyst.Freeway.Components.FreewayInterfaces
{
    public static class MemoryDumpUtil
    {
        private static bool sStarted;

        public static string TextFileName()
        {
            return Path.Combine(Path.GetTempPath(), "FreewayMemoryDump.txt");
        }

        public static string ExcelFileName()
        {
            return Path.ChangeExtension(TextFileName(), ".xls");
        }

        public static bool MemoryMonitoringStarted()
        {
            return sStarted;
        }

        /// <summary>Starts a new report.</summary>
        public static void StartMemoryAnalysis()
        {
            File.WriteAllText(TextFileName(), "User:Time:Managed bytes:Working set" + Environment.NewLine);
            sStarted = true;
        }

        public static void DumpMemoryStatistics(string user)
        {
            if (!sStarted)
                return;
            using (Process process = Process.GetCurrentProcess())
                File.AppendAllText(TextFileName(), string.Format("{0}:{1:HHmmss}:{2}:{3}{4}", user, DateTime.Now,
                    GC.GetTotalMemory(false), process.WorkingSet64, Environment.NewLine));
        }

        /// <summary>Writes the last figures and ends the report.</summary>
        public static void StopMemoryAnalysis(string user)
        {
            DumpMemoryStatistics(user);
            sStarted = false;
        }
    }
}
