// Stand-in for the file server client's common library: strings of an embedded resource.
using System.Reflection;
using System.Resources;

namespace Connectivity.Common
{
    public class ResourceUtil
    {
        private readonly ResourceManager m_manager;

        public ResourceUtil(string baseName, Assembly assembly)
        {
            m_manager = new ResourceManager(baseName, assembly);
        }

        public string GetString(string name)
        {
            return m_manager.GetString(name);
        }

        public string Format(string name, params object[] args)
        {
            return string.Format(GetString(name), args);
        }
    }
}
