namespace Autodesk.Catalyst.Components.Adorners.Services
{
    using System;
    using Autodesk.Catalyst.Components.Core.Utility;
    using Autodesk.Catalyst.Components.Display.Attributes;
    using Autodesk.Catalyst.Components.Framework.Objects;
    using Autodesk.Catalyst.Components.Interfaces.Core;
    using Autodesk.Catalyst.Components.Interfaces.Framework.Services;

    /// <summary>
    /// This service allows the user to create a framework style 
    /// adornersand extensions. Using the rendering style objects
    /// the service can create a set of attributes and an entire adorner
    /// really easily.
    /// </summary>
    public abstract class AdornerService : Service
    {
        // Storage to hold the singleton
        private static AdornerService gInstance = null;
        // GUID for this service
        public static Guid AdornerServiceType = new Guid("{09AA33CB-1D90-4b0d-B5CD-F14067E6F822}");

        /// <summary>
        /// GUID for this service
        /// </summary>
        public override Guid ServiceType
        {
            get
            {
                return AdornerServiceType;
            }
        }

        /// <summary>
        /// Returns the singleton of this service. Use it if
        /// this service has not been added directly as an extension
        /// to the services object.
        /// </summary>
        public static AdornerService Instance
        {
            get
            {
                // Looked up once and cached; a failed lookup leaves null, and the next read tries
                // the lookup again.
                if (gInstance == null)
                {
                    // Go ask for the service
                    gInstance = Singletons.Application.ServiceManager.GetService(AdornerServiceType) as AdornerService;
                }
                return gInstance;
            }
        }

        /// <summary>
        /// Creates an Adorner from the given rendering styles
        /// </summary>
        public abstract Adorner CreateAdornerFromRenderingStyle(RenderingStyle style, PathedObject owner);

        /// <summary>
        /// Builds only the attribute set for a style, without wrapping it in an adorner.
        /// </summary>
        public abstract Attributes CreateAttributesFromRenderingStyle(RenderingStyle style);
    }
}
