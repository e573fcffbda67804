// Stand-in for the file server client's request framework: creates the handler of another file owner from the loaded handler assemblies.
using System;
using System.Collections.Generic;
using Connectivity.Request.Document.Currency.ExtensionHandler;
using Connectivity.Request.Document.Services;
using Connectivity.Request.Runtime;

namespace Connectivity.Request.Document.Internal.ExtensionHandlers
{
    public class ExtenionHandlerUtil
    {
        private readonly Dictionary<Guid, object> m_handlers = new Dictionary<Guid, object>();

        public ExtenionHandlerUtil(RequestContext rContext)
        {
        }

        public T CreateHandler<T>(FileOwner owner, Guid id) where T : class
        {
            foreach (System.Reflection.Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                foreach (Type type in assembly.GetTypes())
                {
                    ExtensionHandlerAttribute attribute = (ExtensionHandlerAttribute)Attribute.GetCustomAttribute(type, typeof(ExtensionHandlerAttribute));
                    if (attribute != null && attribute.FileOwner == owner && typeof(T).IsAssignableFrom(type))
                    {
                        T handler = (T)Activator.CreateInstance(type, true);
                        m_handlers[id] = handler;
                        return handler;
                    }
                }
            }
            return null;
        }

        public bool ContainsHandler(Guid id)
        {
            return m_handlers.ContainsKey(id);
        }

        public void RemoveHandler(Guid id)
        {
            m_handlers.Remove(id);
        }
    }
}
