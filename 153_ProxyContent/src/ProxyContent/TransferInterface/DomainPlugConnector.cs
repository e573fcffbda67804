/*
 * Hosts one plug-in assembly in its own AppDomain and hands out its content interfaces. The
 * constructor resolves the assembly path, creates the domain with that assembly's directory on the
 * probing path, and creates a PlugInterfaceFactory inside it, reached through a proxy.
 * GetIGetContent and GetISetContent ask that factory for a matching type and cache the instance.
 * Dispose releases both instances and unloads the domain.
 */
using System;
using System.IO;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Activation;
using System.Runtime.Remoting.Contexts;
using System.Runtime.Remoting.Lifetime;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Runtime.Remoting.Services;
using System.Security.Policy;
using System.Web;

using ProxyContent;
using ProxyContent.Content;
using ProxyContent.KnowledgeLibrary;

namespace ProxyContent.TransferInterface
{
	public class DomainPlugConnector : IDisposable
	{
        /// <summary>
        /// This counter is shared by all instances and incremented on each construction, giving the
        /// names Domain2, Domain3 and so on; a number is used up even when the file check then
        /// throws.
        /// </summary>
        static int m_domainID = 2;
        string m_name;
        //You can run several methods on an AppDomain, 
        //including executing assemblies and creating instances of objects.
        AppDomain m_domain;
        PlugInterfaceFactory m_factory;
        // interface which will be used to do the path service
        IGetContent m_iPlugGetInstance;
        ISetContent m_iPlugSetInstance;
        string m_filePath;

        public DomainPlugConnector(string appBase, string privateBinPath)
		{
            // A relative privateBinPath is taken under appBase: App with plugins\P.dll gives
            // App\plugins\P.dll, and the probing path becomes App\plugins;App.
            if(!Path.IsPathRooted(privateBinPath))
            {
                m_filePath = Path.Combine(appBase, privateBinPath);
            }
            else
            {
                m_filePath = privateBinPath;
            }
            
            m_name = "Domain" + m_domainID.ToString();
			m_domainID++;

            if(!File.Exists(m_filePath))
            {
                throw new System.Exception(m_filePath + " Can not be found.");
            }

			AppDomainSetup domaininfo = new AppDomainSetup();

			domaininfo.ApplicationBase = appBase;
			domaininfo.PrivateBinPath = 
                Path.GetDirectoryName(m_filePath)+ ";"+appBase;
			domaininfo.PrivateBinPathProbe = "*";
			
							
			m_domain = AppDomain.CreateDomain(m_name, null, domaininfo);

			m_factory = (PlugInterfaceFactory) m_domain.CreateInstance(
				"ProxyContent", 
				"ProxyContent.TransferInterface.PlugInterfaceFactory").Unwrap();
		}

        #region IDisposable Members

        public void Dispose()
        {
            try
            {
                // Failures from the plug-in's Dispose are swallowed so the finally block still
                // clears the references and unloads the domain; a second Dispose finds m_domain
                // null and skips the unload.
                try
                {
                    if (m_iPlugGetInstance != null)
                    {
                        m_iPlugGetInstance.Dispose();
                    }

                    if (m_iPlugSetInstance != null)
                    {
                        m_iPlugSetInstance.Dispose();
                    }
                }
                catch
                {
                    //e.g. IIS restart
                }
            }
            finally
            {
                m_iPlugGetInstance = null;
                m_iPlugSetInstance = null;

                if (m_domain != null)
                {
                    AppDomain.Unload(m_domain);
                    m_domain = null;
                }
            }
        }

        /// <summary>
        /// Returns the cached instance if there is one. Otherwise it rescans the assembly on each
        /// call and returns null while no type implementing IGetContent is found.
        /// </summary>
        public IGetContent GetIGetContent()
        {
            if(m_iPlugGetInstance != null)
                return m_iPlugGetInstance;

            string strClass;
            if(m_factory.IsGetPlugExist(m_filePath, out strClass))
            {
                m_iPlugGetInstance = m_factory.CreateGetContent(m_filePath, strClass, null);
            }

            return m_iPlugGetInstance;
        }

        public ISetContent GetISetContent()
        {
            if (m_iPlugSetInstance != null)
                return m_iPlugSetInstance;

            string strClass;
            if (m_factory.IsSetPlugExist(m_filePath, out strClass))
            {
                m_iPlugSetInstance = m_factory.CreateSetContent(m_filePath, strClass, null);
            }

            return m_iPlugSetInstance;
        }
        #endregion
 
    }
}
