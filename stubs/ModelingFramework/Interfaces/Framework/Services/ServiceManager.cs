// Stand-in for the modelling framework: the application's service registry. Services are kept by
// ServiceType; the one registered last for a type answers GetService until it is unregistered.
using System;
using System.Collections.Generic;

namespace Autodesk.Catalyst.Components.Interfaces.Framework.Services
{
    public class ServiceManager
    {
        private readonly List<Service> mServices = new List<Service>();
        private Components.Framework.Services.ApplicationService mApplicationService = new Components.Framework.Services.ApplicationService();

        /// <summary>The application's display choices (an application may hand over its own).</summary>
        public Components.Framework.Services.ApplicationService ApplicationService
        {
            get { return mApplicationService; }
            set { mApplicationService = value; }
        }

        /// <summary>The help the application shows; none unless its host sets one.</summary>
        public Components.Framework.Services.OnlineHelpService OnlineHelpService { get; set; }

        public void RegisterService(Service service)
        {
            mServices.Add(service);
            if (service is Components.Framework.Services.ApplicationService)
                mApplicationService = (Components.Framework.Services.ApplicationService)service;
        }

        public void UnregisterService(Service service)
        {
            mServices.Remove(service);
        }

        public Service GetService(Guid serviceType)
        {
            return mServices.FindLast(s => s.ServiceType == serviceType);
        }
    }
}
