/*
 * Holds the WCF transport, address and port settings from the "WCF" config section, each with a
 * default.
 */
using Cube.Configurator;

namespace Cube.Utilities
{   
    public class WCFSettings
    {
        /// <summary>
        /// Any value other than "net.tcp" (lowercased) selects named pipes, so this default selects
        /// them too.
        /// </summary>
        public static readonly ConfigValue<string> Transport = Config.Setting("WCF", "Transport", "net.pipes");
        public static readonly ConfigValue<string> IPAddress = Config.Setting("WCF", "IPAddress", "LocalHost");
        public static readonly ConfigValue<int> IPPort = Config.Setting("WCF", "IPPort", 9292);
    }
}
