using System;
using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Components.Interfaces.Framework.Services;

namespace Autodesk.Catalyst.Components.Display.Services
{
    /// <summary>
    /// Abstract interface to be derived from allowing external classes to override creation of 
    /// IVertexData objects.
    /// </summary>
    public abstract class RendererDataService : Service
    {
        #region Fields
        /// <summary>
        /// Singleton instance
        /// </summary>
        private static RendererDataService gInstance    = null;
        /// <summary>
        /// Type Guid associated with this service type.
        /// </summary>
        public static Guid TypeGuid = new Guid("D3D65A09-3E29-473D-A8A4-6777EED2B67F");

        /// <summary>
        /// Previously registered service to chain requests to
        /// </summary>
        private RendererDataService _previousInstance    = null;
        #endregion

        #region Properties
        /// <summary>
        /// Singleton method
        /// </summary>
        public static RendererDataService Instance
        {
            get
            {
                // The service is looked up lazily and cached on first success; while no service is
                // registered, each access asks the service manager again and returns null.
                if (gInstance == null)
                    gInstance = Autodesk.Catalyst.Components.Interfaces.Core.Singletons.Application.ServiceManager.GetService(TypeGuid) as RendererDataService;
                return gInstance;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// The protected constructor, registers this instance with the service manager
        /// </summary>
        protected RendererDataService()
        {
            // The previous registration must be captured before registering this one, otherwise
            // the lookup would find this instance and CreateVertexObject would recurse into
            // itself.
            _previousInstance = Autodesk.Catalyst.Components.Interfaces.Core.Singletons.Application.ServiceManager.GetService(ServiceType) as RendererDataService;
            Autodesk.Catalyst.Components.Interfaces.Core.Singletons.Application.ServiceManager.RegisterService(this);
        }
        #endregion

        #region Service Overrides
        ///<inherited />
        ///<summary>
        /// Return the Service TypeGuid
        ///</summary>
        public override Guid ServiceType
        {
            get { return TypeGuid; }
        }
        #endregion

        #region External Service APIs
        /// <summary>
        /// Used by Mesh Model Normalizer to grab vertex sets
        /// </summary>
        /// <remarks>
        /// Virtual function allows external service to override to create a specialized 
        /// IVertexBufferData class.
        /// </remarks>
        /// <param name="targetKey">Data set that need to be normalized</param>
        /// <returns></returns>
        public virtual IVertexBufferData CreateVertexObject(object targetKey)
        {
            IVertexBufferData retVal = null;

            // The base implementation only delegates down the chain of earlier registrations; with
            // no earlier service it returns null, so a derived class must override to produce
            // data.
            if (_previousInstance != null)
                retVal = _previousInstance.CreateVertexObject(targetKey);

            return retVal;
        }
        #endregion
    }

    /// <summary>
    /// Default concrete class that allows custom render providers to create
    /// IVertexBufferData objects.
    /// </summary>
    internal class DefaultRendererDataService : RendererDataService
    {
        #region Fields
        /// <summary>
        /// Identifies this implementation, as distinct from TypeGuid, which identifies the service
        /// type shared by every implementation.
        /// </summary>
        private static Guid ImplementationGuid = new
                        Guid("7CAB21BB-A393-4EFA-BEEE-842B537C137C");
        #endregion

        #region Constructor
        /// <summary>
        /// Default constructor
        /// </summary>
        internal DefaultRendererDataService()
            : base() { }
        #endregion

        #region Abstract KeepDisplayServiceImplementation
        ///<inherited />
        ///<summary>
        /// ImplementationGuid to be exposed to all IVertexBufferData/IMapElement types for
        /// external renderers to extend.
        ///</summary>
        public override Guid UniqueIdentifier
        {
            get { return ImplementationGuid; }
        }
        #endregion

    }
}
