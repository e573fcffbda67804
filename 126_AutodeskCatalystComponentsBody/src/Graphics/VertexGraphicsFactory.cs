/*
 * Builds display graphics for Vertex objects. OnCreate wraps each vertex in a Group that has no
 * geometry and keeps the vertex as its UserData. Attach, detach and dirty requests are handed to
 * the base class's Process methods, while update and delete requests do nothing. A shared instance
 * is built lazily when Instance is first read.
 */
namespace Autodesk.Catalyst.Components.Body.Graphics
{
    using System;

    using Autodesk.Catalyst.Components.Display.Common;
    using Autodesk.Catalyst.Components.Display.Geometry;
    using Autodesk.Catalyst.Components.Display.Scene;
    using Autodesk.Catalyst.Components.Interfaces.Display;
    using Autodesk.Catalyst.Components.Interfaces.Storage;
    using Display = Autodesk.Catalyst.Components.Display;
    using Autodesk.Catalyst.Components.Body.Objects;

    class VertexGraphicsFactory : BaseGraphicsFactory
    {
        #region Singleton

        private static VertexGraphicsFactory mInstance;

        public static VertexGraphicsFactory Instance
        {
            get
            {
                // The factory is created on first use instead of when the type loads.
                if (null == mInstance)
                {
                    mInstance = new VertexGraphicsFactory();
                }

                return mInstance;
            }
        }

        #endregion Singleton

        #region Constructors

        public VertexGraphicsFactory()
        {
        }

        #endregion Constructors

        #region Base differences

        protected override void OnAttach(DisplayNodeGraphicsFactoryAttachRequest request)
        {
            ProcessAttach(request);
        }

        protected override void OnCreate(DisplayNodeGraphicsFactoryCreateRequest request)
        {
            Vertex vertex = request.DisplayNode.Object as Vertex;
            // For a node whose object is not a Vertex, request.Result is left unset, so no
            // graphics are made for it.
            if (null == vertex)
            {
                return;
            }

            // Wrap the vertex to our proper Display.Group wrapper and point it back to the vertex so that when requested, the proper data may be accessed.
            Group group = new Group(vertex._StorageProvider);

            group.UserData = vertex;
            request.Result = group;
        }

        /// <summary>
        /// Nothing is refreshed here, since the group from OnCreate carries no attributes taken
        /// from vertex data.
        /// </summary>
        protected override void OnUpdate(DisplayNodeGraphicsFactoryUpdateRequest request)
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

        #endregion Base differences
    }
}
