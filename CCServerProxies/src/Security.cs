namespace CCServerProxies.Security
{
    /// <summary>
    /// The content center's session with a data server, as the host hands it to the tools it
    /// starts.
    /// </summary>
    public class SecurityContext
    {
        public enum AccessOptionEnum
        {
            eNone,
            ePartialReadWrite
        }

        public AccessOptionEnum AccessOption;
        public string UserName;
        public string RemoteHost;
        public string KnowledgeVault;
    }
}
