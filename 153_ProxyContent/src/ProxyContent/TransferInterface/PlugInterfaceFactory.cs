/*
 * Runs inside a plug-in's AppDomain, where DomainPlugConnector creates it and calls it through a
 * proxy. It loads the plug-in assembly with Assembly.LoadFrom, scans its types for MarshalByRef
 * classes implementing IGetContent or ISetContent, and creates instances of a named type with
 * Activator.CreateInstanceFrom. The created objects are unwrapped here, so the host receives
 * proxies to objects that stay in the plug-in domain.
 */
using System;
using System.Collections;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Activation;
using System.Runtime.Remoting.Contexts;
using System.Runtime.Remoting.Lifetime;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Runtime.Remoting.Services;
using System.Reflection;
using System.Security.Policy;
using System.Web;

namespace ProxyContent.TransferInterface
{
    public class PlugInterfaceFactory : MarshalByRefObject
    {
        public PlugInterfaceFactory()
        {
        }

        /// <summary>
        /// Restricts construction to public instance constructors.
        /// </summary>
        const BindingFlags bfi = BindingFlags.Instance | BindingFlags.Public | BindingFlags.CreateInstance;
        
        /// <summary>
        /// With null constructArgs the public parameterless constructor is used; the cast throws if
        /// typeName does not implement IGetContent.
        /// </summary>
        public IGetContent CreateGetContent(string assemblyFile, string typeName, Object[] constructArgs)
        {
            return ((IGetContent)Activator.CreateInstanceFrom(assemblyFile, typeName,
                    false,bfi,null, constructArgs, null, null, null).Unwrap());
        }
        public ISetContent CreateSetContent(string assemblyFile, string typeName, Object[] constructArgs)
        {
            return ((ISetContent)Activator.CreateInstanceFrom(assemblyFile, typeName,
                    false, bfi, null, constructArgs, null, null, null).Unwrap());
        }

        /// <summary>
        /// Returns the full name of each MarshalByRef type implementing either interface.
        /// GetInterfaces also lists inherited interfaces, so a setter type passes both tests but is
        /// still added only once.
        /// </summary>
        public ArrayList EnumPlugins(string assemblyFile)
        {
                Type checkType1 = typeof(IGetContent);
                Type checkType2 = typeof(ISetContent);
                ArrayList retArrayList = new ArrayList();
                Assembly dll = Assembly.LoadFrom(assemblyFile);

                Type[] types = dll.GetTypes();
                foreach (Type t in types)
                {
                    // Types that are not MarshalByRef are skipped, so created instances stay in
                    // the plug-in domain and reach the host as proxies.
                    if (t.IsMarshalByRef)
                    {
                        // Check the Type implements the correct interface
                        if ((Array.IndexOf(t.GetInterfaces(), checkType1) >= 0)
                            || (Array.IndexOf(t.GetInterfaces(), checkType2) >= 0)
                            )
                        {
                            // Add the type name to the list we will return from this method
                            retArrayList.Add( t.FullName );
                        }
                    }
                }
                return retArrayList;           
        }

        /// <summary>
        /// Returns true with the full name of the first qualifying type in GetTypes order; on
        /// false, typeFullName is null. GetInterface matches by full name and includes inherited
        /// interfaces.
        /// </summary>
        public bool IsGetPlugExist(string asmFile, out  string typeFullName)
        {
            Type checkType1 = typeof(IGetContent);
            Assembly dll = Assembly.LoadFrom(asmFile);

            Type[] types = dll.GetTypes();
            typeFullName = null;
            foreach (Type t in types)
            {
                if (t.IsMarshalByRef)
                {
                    // Check the Type implements the correct interface
                    Type tt = t.GetInterface(checkType1.FullName);
                    if (tt != null)
                    {
                        typeFullName = t.FullName;
                        return true; 
                    }
                }
            }
            return false;
        }

        public bool IsSetPlugExist(string asmFile, out string typeFullName)
        {
            Type checkType1 = typeof(ISetContent);
            
            Assembly dll = Assembly.LoadFrom(asmFile);

            Type[] types = dll.GetTypes();
            typeFullName = null;
            foreach (Type t in types)
            {
                if (t.IsMarshalByRef)
                {
                    // Check the Type implements the correct interface
                    if (t.GetInterface(checkType1.FullName) != null)
                    {
                        typeFullName = t.FullName;
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
