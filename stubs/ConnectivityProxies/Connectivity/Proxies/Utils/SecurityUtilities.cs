// Stand-in for the data server client's URL and timeout helpers. The host may carry a port
// ("name:port"); without one the port comes from the DATASERVER_PORT environment variable (80 when
// unset), so clients that name "localhost" reach the server on this machine.
using System;

namespace Connectivity.Proxies.Utils
{
    public static class SecurityUtilities
    {
        /// <summary>Fault code the server sends for a ticket it does not know.</summary>
        public const string SignedOutCode = "300";

        public static string AdjustWebMethodUrlHostName(string url, string remoteHost)
        {
            UriBuilder builder = new UriBuilder(url);
            string[] hostPort = remoteHost.Split(':');
            builder.Host = hostPort[0];
            string port = hostPort.Length > 1 ? hostPort[1] : Environment.GetEnvironmentVariable("DATASERVER_PORT");
            builder.Port = string.IsNullOrEmpty(port) ? 80 : int.Parse(port);
            return builder.Uri.ToString();
        }

        public static int GetWebMethodTimeout(int timeout)
        {
            return timeout;
        }
    }
}
