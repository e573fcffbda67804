// Stand-in for the modelling framework's remoting support: base of the connectors a launcher uses
// to reach a running application. The running application records the launcher port it opened in
// its settings folder (file LauncherPort: the port and its process id); a launcher reads it there.
using System;
using System.Diagnostics;
using System.IO;

namespace Autodesk.Catalyst.Components.RemotingSupport
{
    public class BaseRemoteConnector
    {
        private const string PortFileName = "LauncherPort";

        /// <summary>Records the port this process opened for launchers.</summary>
        public static void RecordOpenedPort(string settingsPath, int port)
        {
            Directory.CreateDirectory(settingsPath);
            File.WriteAllText(Path.Combine(settingsPath, PortFileName), port + " " + Process.GetCurrentProcess().Id);
        }

        /// <summary>The port a running application recorded in the settings folder, or -1. With
        /// checkRunning, a port whose process has ended counts as none.</summary>
        public int GetOpenedPort(string settingsPath, bool checkRunning)
        {
            string file = Path.Combine(settingsPath, PortFileName);
            if (!File.Exists(file))
                return -1;
            string[] record = File.ReadAllText(file).Split(' ');
            int port, processId;
            if (record.Length < 2 || !int.TryParse(record[0], out port) || !int.TryParse(record[1], out processId))
                return -1;
            if (checkRunning)
            {
                try
                {
                    Process.GetProcessById(processId).Dispose();
                }
                catch (ArgumentException)
                {
                    return -1;
                }
            }
            return port;
        }
    }
}
