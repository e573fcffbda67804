using Autodesk.Catalyst.Components.Display.Common;
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Interfaces.Framework.Services;
using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Display.Renderer;
using System;

namespace Autodesk.Catalyst.Components.Display.Services
{
	/// <summary>
	/// Abstract implementation for ground geometry position retrieval service.
	/// </summary>
	public abstract class GroundPositionService : Service
	{
        /// <summary>
        /// Get the singleton instance of the ground position service.
        /// </summary>
        public static GroundPositionService Instance
        {
            get
            {
                // The lookup runs only until a service is found; a null result is not cached, so a
                // later call retries after a service registers.
                if (_kInstance == null)
                    _kInstance = Singletons.Application.ServiceManager.GetService(GroundPositionServiceType) as GroundPositionService;
                return _kInstance;
            }
        }

		/// <summary>
		/// Cons/Des
		/// </summary>
        protected GroundPositionService(IApplication app)
        {
            // Registration happens in the base constructor, before derived constructors run, so
            // the manager can hold the instance before its own fields are set.
            app.ServiceManager.RegisterService(this);
        }

		/// <summary>
		/// See base class for further information
		/// </summary>
        public override Guid ServiceType { get { return GroundPositionServiceType; } }

        /// <summary>
        /// This is the override for how ground geometry sets its position when the scene is empty.
        /// Default implementation is to return the scene's top node's bounds.  You would override this when
        /// your application uses ground geometry but the user does not have it enabled in the scene menu.
        /// </summary>
        /// <returns>axis-align bounding box</returns>
        /// <param name="scene">scene you are going to render</param>
        public virtual Bounds EmptySceneBounds(Scene.Scene scene)
        {
            // Default uses the scene top node's bounds; with an empty scene this is whatever
            // bounds the empty top node reports.
            return scene.TopNode.Bounds;
        }

       
        /// <summary>
        /// Singleton instance
        /// </summary>
        private static GroundPositionService _kInstance = null;
        
		/// <summary>
        /// This defines the service type identifier
		/// </summary>
		public static Guid GroundPositionServiceType = new Guid("D15B65B2-0E83-4535-8201-6F520CDA7783");
	}

    /// <summary>
    /// Default implementation for ground geometry position retrieval service.
    /// </summary>
    internal class DefaultGroundPositionService : GroundPositionService
    {
        /// <summary>
        /// Implementation unique identifier
        /// </summary>
        private Guid _kImplementationGuid = new Guid("61BFCFBD-126E-4508-BD89-A2E57F643343");

        /// <summary>
        /// Cons/Des
        /// </summary>
        public DefaultGroundPositionService(IApplication app)
            : base(app)
        {
        }

        /// <summary>
        /// Gets the unique identifier that is used by this implementation.
        /// </summary>
        public override Guid UniqueIdentifier
        {
            // Distinct from GroundPositionServiceType: the service type is shared by all
            // implementations, this identifier names only the default one.
            get { return _kImplementationGuid; }
        }
    }

}
