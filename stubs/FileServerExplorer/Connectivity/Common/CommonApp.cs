// Stand-in for the file server client's common library: the running client and its services.
using System;
using System.Collections.Generic;

namespace Connectivity.Common
{
    public class CommonApp
    {
        public class ServiceRegistry
        {
            private readonly Dictionary<Type, object> m_services = new Dictionary<Type, object>();

            public void Add<T>(T service)
            {
                m_services[typeof(T)] = service;
            }

            public T Get<T>()
            {
                object service;
                return m_services.TryGetValue(typeof(T), out service) ? (T)service : default(T);
            }
        }

        public static readonly CommonApp Instance = new CommonApp();

        private CommonApp()
        {
            Services = new ServiceRegistry();
        }

        public ServiceRegistry Services { get; private set; }
    }
}
