using System.Collections.Generic;
using Autodesk.Catalyst.Components.Adorners.Adorners;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Display.Attributes;

namespace Autodesk.Catalyst.Components.Body.Adorners
{
    /// <summary>
    /// A convenience adorner which turns off the visibility of a collection of entities. 
    /// 
    /// This adorner is used because the coalesced graphics do not support traversal attributes
    /// </summary>
    class CoalescedVisibilityAdorner<T>: GraphicalAdorner
        where T: Entity
    {
        #region CONSTRUCTORS

        /// <summary>
        /// Constructor used to create static content (which will not update until it is re-created).
        /// </summary>
        /// <param name="pathObj">The path that this adorner is going to adorn.</param>
        /// <param name="e">The entities covered by the adorner.</param>
        /// <remarks>If you create an instance of an adorner using this constructor, then call Dispose when you
        /// are done using it to cleanup its state.</remarks>
        public CoalescedVisibilityAdorner(PathedObject pathObj, Entities<T> e) 
            : base(pathObj) 
        {
            mEntities = e;
        }

        #endregion

        #region ADORNER CALLBACKS

        /// <summary>
        /// Called when an adorner is starting to be adorned in the scene.
        /// </summary>
        protected override void OnBegin(Framework.Objects.Adorners adorners)
        {
            // Base setup runs before our attributes are added.
            base.OnBegin(adorners);

            // This adorner is "visibility off" request

            mViz = new VisibilityAttribute(false);
            // Priority 64 on the visibility attribute, set before it is added.
            mViz.Priority = (byte)64;
            AddAttribute(mViz);

            // Coalesced graphics do not honour traversal attributes on the shared node, so the
            // traversal attribute goes on the parent instead when there is exactly one.
            Node node = GetNodeForAdornedObject();

            // Only get the traversal attribute if this node is the only node of its coalesced type.
            // This will be the case for a single body exposed graphical component.

            if (null != node && node.HasSingleParent)
            {
                // We have to put our visibility off attribute in the regular graphics for the shape.
                
                mContainer = node.SingularParent;
                
                // mContainer stays null when there is no single parent, and OnEnd uses that null
                // to skip removing the traversal attribute.
                if ( null != mContainer)
                {
                    // Create a traversal attribute to disable adornment interest

                    mTraversal = new TraversalAttribute(null,TraversalFlags.Picking);
                    // Limiting traversal to intersections on the container is what turns off
                    // adornment interest for the shape's regular graphics.
                    mContainer.Attributes.Add(mTraversal);
                }
            }
        }

        /// <summary>
        /// Called when an adorner is ending in the scene.
        /// </summary>
        protected override void OnEnd(Framework.Objects.Adorners adorners)
        {
            // Attributes are removed in the reverse order of OnBegin before base teardown runs.
            RemoveAttribute(mViz);
            
            if (null != mContainer)
            {
                mContainer.Attributes.Remove(mTraversal);
            }

            base.OnEnd(adorners);
        }

        #endregion

        #region DATA

        Node                            mContainer;
        /// <summary>
        /// Stored at construction and not read by the code shown; the adorner is static and does
        /// not follow later changes to this collection.
        /// </summary>
        Entities<T>                     mEntities;

        VisibilityAttribute             mViz;
        TraversalAttribute              mTraversal;

        #endregion
    }
}
