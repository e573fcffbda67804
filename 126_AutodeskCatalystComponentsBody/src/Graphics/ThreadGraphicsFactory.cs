/*
 * Builds scene graphics for thread display nodes by reusing the geometry already cached for the
 * thread's face. On create, it wraps that geometry in a new Instance tagged with the thread. It
 * then adds a material appearance, a depth priority and clipability, and for threads that are not
 * full depth, two local clipping planes. Attach, delete, detach and dirty requests go to the base
 * factory's Process helpers, and update only checks the node and the thread.
 */
using System.Collections.Generic;

using Autodesk.Catalyst.Components.Interfaces.Display;

using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;

using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Display.Attributes;
using Autodesk.Catalyst.Components.Display.Common;

using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Body.Adorners;


namespace Autodesk.Catalyst.Components.Body.Graphics
{
    ////////////////////////////////////////////////////////////////////////////////
    // class Autodesk.Catalyst.Components.Body.Graphics.ThreadGraphicsFactory
    //
    internal class ThreadGraphicsFactory : BaseGraphicsFactory
    {
        #region Instance methods

        private static ThreadGraphicsFactory mInstance = null;
        /// <summary>
        /// Hides the base Instance and creates this factory on the first get.
        /// </summary>
        public static new ThreadGraphicsFactory Instance
        {
            get
            {
                if (null == mInstance)
                {
                    mInstance = new ThreadGraphicsFactory();
                }
                return mInstance;
            }
        }

        /// <summary>
        /// Public Constructor
        /// </summary>
        public ThreadGraphicsFactory()
        {
        }

        #endregion


        #region Protected methods

        protected override void OnAttach(DisplayNodeGraphicsFactoryAttachRequest request)
        {
            base.ProcessAttach(request);
        }

        protected override void OnCreate(DisplayNodeGraphicsFactoryCreateRequest request)
        {
            // Verify input
            Thread thread = request.DisplayNode.Object as Thread;
            // A node whose object is not a Thread gets no result, and request.Result stays unset.
            if (null == thread)
            {
                return;
            }

            //HINT: If not found bail because we are waiting for either a graphic to show up, or a graphics cache
            Face face = thread.Face;
            Instance parentInstance = face.GraphicsCache as Instance;
            // Both the cached Instance and its geometry are needed, because the new Instance is
            // built directly on the face geometry.
            if (null == parentInstance || null == parentInstance.Geometry)
            {
                return;
            }

            // Create a new instance of the face to hold our thread data
            Instance instance = new Instance(parentInstance.Geometry);
            // Tags the new instance with the thread it draws.
            instance.UserData = thread;

            // Set the appearance attribute
            StdMaterial material = base.GetMaterial(thread.Material);
            AppearanceAttribute appearanceAttribute = new AppearanceAttribute((Appearance)material);
            appearanceAttribute.Priority = 100;
            // The client id is a byte built by OR-ing the LineSet and Shaded flags, so this one
            // appearance attribute carries both ids.
            appearanceAttribute.ClientId = (byte)(EnumClientId.LineSet | EnumClientId.Shaded);
            instance.Attributes.Add(appearanceAttribute);

            // Depth priority attribute
            DepthPriorityAttribute depthPriorityAttribute = new DepthPriorityAttribute(32);
            instance.Attributes.Add(depthPriorityAttribute);

            // Clipability attribute
            ClipabilityAttribute clipabilityAttribute = new ClipabilityAttribute(true, false);
            instance.Attributes.Add(clipabilityAttribute);

            // Clipping plane attribute
            if (!thread.FullDepth)
            {
                // The front and back planes stored on the thread bound the drawn region;
                // full-depth threads skip this attribute entirely.
                List<Plane> planes = new List<Plane>();
                planes.Add(thread.ClippingPlaneFront);
                planes.Add(thread.ClippingPlaneBack);

                ClippingPlaneAttribute clippingPlane = new ClippingPlaneAttribute(planes, null, false);
                clippingPlane.IsLocal = true;
                instance.Attributes.Add(clippingPlane);
            }

            // Give back to requestor
            request.Result = instance;
        }

        protected override void OnUpdate(DisplayNodeGraphicsFactoryUpdateRequest request)
        {
            NodePath nodePath = null;
            // The node for the request is resolved, and the method returns whether or not it is an
            // Instance holding a Thread, so no attribute of an existing instance is changed on
            // update.
            var graphicsNode = GetNodeAndPathFromRequest(request, out nodePath);

            Instance instance = graphicsNode as Instance;
            Thread thread = request.DisplayNode.Object as Thread;
            if (null == instance || null == thread)
            {
                return;
            }
        }

        protected override void OnDelete(DisplayNodeGraphicsFactoryDeleteRequest request)
        {
            base.ProcessDelete(request);
        }

        protected override void OnDetach(DisplayNodeGraphicsFactoryDetachRequest request)
        {
            base.ProcessDetach(request);
        }

        protected override void OnDirty(DisplayNodeGraphicsFactoryDirtyRequest request)
        {
            base.ProcessDirty(request);
        }

        #endregion
    }
}
