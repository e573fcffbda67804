using System;

using Autodesk.Catalyst.Components.Interfaces.Display;

using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Display.Attributes;
using Autodesk.Catalyst.Components.Display.Geometry;
using Autodesk.Catalyst.Components.Body;

using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Types;


namespace Autodesk.Catalyst.Components.Body.Graphics
{
    // We sub-class BaseGraphicsFactory to get the behavior of the BaseGraphicsFactory with
    // with default implementations for attach/detach/dirty/etc requests.
    // We add the OnCreate override here so we provide attribute and payload information for
    // each new graphical representation that we are asked to provide.
    class BodiesGraphicsFactory : BaseGraphicsFactory
    {
        /// <summary>
        /// Lazily created singleton without locking, so concurrent first access can create more
        /// than one instance.
        /// </summary>
        private static BodiesGraphicsFactory mInstance;
        public static BodiesGraphicsFactory Instance
        {
            get
            {
                if (null == mInstance)
                {
                    mInstance = new BodiesGraphicsFactory();
                }
                return mInstance;
            }
        }

        #region CONSTRUCTORS

        public BodiesGraphicsFactory()
            : base() { }

        #endregion

        #region DISPLAY NODE GRAPHICS FACTORY METHODS

        /// <summary>
        /// Attach, detach and dirty are passed to the base class's default handling.
        /// </summary>
        protected override void OnAttach(DisplayNodeGraphicsFactoryAttachRequest request)
        {
            ProcessAttach(request);
        }

        protected override void OnCreate(DisplayNodeGraphicsFactoryCreateRequest request)
        {
            // Requests for objects that are not Bodies get no result, so no graphics are created
            // for them.
            Bodies bodies = request.DisplayNode.Object as Bodies;
            
            if (null == bodies)
                return;
            
            // Container node for body graphics
            Group container = new Group(bodies._StorageProvider);

            // Each body becomes a child of one shared container, so the scene gets a single node
            // for the whole collection.
            foreach (Objects.Body body in bodies)
            {
                AttachChild(container, body);
            }

            // The UserData will be needed within ProcessAttachChild to ensure we have the correct hierarchy.
            container.UserData = bodies;

            // Tell the scene we have the container
            request.Result = container;
        }

        /// <summary>
        /// Update and delete are deliberately empty; a rebuild comes through dirty handling
        /// instead.
        /// </summary>
        protected override void OnUpdate( DisplayNodeGraphicsFactoryUpdateRequest request )
        {
        }

        protected override void OnDelete(DisplayNodeGraphicsFactoryDeleteRequest request)
        {
        }

        protected override void OnDetach(DisplayNodeGraphicsFactoryDetachRequest request)
        {
            ProcessDetach(request);
        }

        protected override void OnDirty(DisplayNodeGraphicsFactoryDirtyRequest request)
        {
            ProcessDirty(request);
        }
        #endregion
    }
}
