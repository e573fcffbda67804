using System;
using Autodesk.Catalyst.Components.Interfaces.Types;
using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Display.Common;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core;

namespace Autodesk.Catalyst.Components.Display.Geometry
{
    /// <summary>
    /// Represents a set of points in space.
    /// </summary>
    public class Points : BaseMesh, IVisitable
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="provider"></param>
        public Points(IStorageProvider provider) : base(provider) 
        {
            // Sets the pick priority for points to 30, and this value decides how points rank
            // against other geometry when picked.
            PickPriority = 30;
        }

        /// <summary>
        /// Creates a new Points object with the specified activation context. This constructor 
        /// is meant for use by the activation mechanism only.
        /// </summary>
        /// <param name="context">The activation context.</param>
        public Points(IRegisteredTypeActivationContext context) : base(context) { }

        /// <summary>
        /// Internal Picking method.
        /// </summary>
        /// <param name="context">The <see cref="PickContext"/>.</param>
        internal override void OnPick(PickContext context)
        {
            // Even with a valid context, point picking always throws, so callers must not route
            // point sets through single-ray picking.
            if (context == null)
            {
                throw new ArgumentNullException();
            }

            throw new System.Exception("Point picking not yet implemented.");
        }

        /// <summary>
        /// Internal Picking by rectangle method.
        /// </summary>
        /// <param name="context">The <see cref="PickContext"/>.</param>
        internal override void OnPickByRectangle(PickContext context)
        {
            // Picking by rectangle only checks the argument and never adds results, so a point set
            // never appears in rectangle picks.
            if (context == null)
            {
                throw new ArgumentNullException();
            }
        }

        /// <summary>
        /// Points have no state of their own, so only the BaseMesh section is written and read
        /// back.
        /// </summary>
        public override void Save(Autodesk.Catalyst.Components.Interfaces.Storage.IStorageContext context)
        {
            context.CurrentStream.PushBase("BaseMesh");

            base.Save(context);

            context.CurrentStream.PopBase();
        }
        public override void Load(Autodesk.Catalyst.Components.Interfaces.Storage.IStorageContext context)
        {
            // Data of any version other than 0 is skipped entirely and the mesh keeps its
            // constructed state.
            if (0 == context.CurrentObject.StorageObjectVersion)
            {
                context.CurrentStream.PushBase("BaseMesh");

                base.Load(context);

                context.CurrentStream.PopBase();
            }
        }

        #region IVisitable Members
        /// <summary>
        /// Accepts a visitor. Required by <see cref="IVisitable"/>.
        /// </summary>
        /// <param name="context">The visitor that is visiting the geometry.</param>
        void IVisitable.Accept(VisitorContext context)
        {
            // Calls back with the strongly typed Points so the visitor can pick the overload for
            // points.
            context.VisitThis(this);
        }
        #endregion

        #region IGeometry Members

        /// <summary>
        /// Accepts a visitor. This is a double-dispatch. The Mesh will call back into the visitor with a
        /// strongly typed version of itself.
        /// </summary>
        /// <param name="visitor">The geometry visitor</param>
        public override void Accept(IGeometryVisitor visitor)
        {
            visitor.VisitPoint(this);
        }

        #endregion
    }
}
