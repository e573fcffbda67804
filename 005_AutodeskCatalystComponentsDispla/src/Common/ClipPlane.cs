using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Display.Scene;

using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Types;

namespace Autodesk.Catalyst.Components.Display.Common
{
    /// <summary>
    /// This class defines a plane used to clip geometry.
    /// </summary>
    public class ClipPlane : StorageObject, IVisitable
    {
        #region Constructors

        public ClipPlane(IRegisteredTypeActivationContext context)
            : base(context)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="provider">The StorageProvider to own this ClipPlane.</param>
        /// <param name="plane">The plane.</param>
        public ClipPlane(IStorageProvider provider, Plane plane)
            : base(provider)
        {
            // New planes start active.
            this.mPlane = plane;
        }

        #endregion


        #region Properties

        /// <summary>
        /// Gets/sets whether this plane is active.
        /// </summary>
        public virtual bool Active
        {
            get { return mActive; }
            set { mActive = value; }
        }

        /// <summary>
        /// Gets/sets the plane.
        /// </summary>
        public virtual Plane Plane
        {
            get { return mPlane; }
            set { mPlane = value; }
        }

        #endregion


        #region Methods

        /// <summary>
        /// Determines geometry points to be clipped. 
        /// </summary>
        /// <param name="pt">3D point.</param>
        /// <returns>true if this point should not be drawn</returns>
        public virtual bool IsClipped(Point3d pt)
        {
            Vector3d vec = (pt - mPlane.pointOnPlane);
            // A point is clipped only when it lies behind the plane by more than the equal-point
            // tolerance; points on the plane or within tolerance of it stay visible.
            return (mPlane.normal.dotProduct(vec) <= -Tol.defaultTol.equalPoint);
        }

        #endregion

        #region StorageObject override methods

        /// <summary>
        /// Saves this ClipPlane to the given context.
        /// </summary>
        /// <param name="context">The context to save to.</param>
        public override void Save(IStorageContext context)
        {
            context.CurrentStream.SaveBoolean("Active", mActive);
            context.CurrentStream.SaveSurface("Plane", mPlane);
        }

        /// <summary>
        /// Loads this ClipPlane from the given context.
        /// </summary>
        /// <param name="context">The context to load from.</param>
        public override void Load(IStorageContext context)
        {
            // Only version 0 is read; other versions keep the default active state and no plane.
            if (context.CurrentObject.StorageObjectVersion== 0)
            {
                // version 0
                context.CurrentStream.LoadBoolean("Active", out mActive);
                Surface sur = null;
                context.CurrentStream.LoadSurface("Plane", out sur);
                // A stored surface that is not a Plane leaves mPlane null.
                mPlane = sur as Plane;
            }
        }

        #endregion


        #region IVisitable Members

        void IVisitable.Accept(VisitorContext context)
        {
            context.VisitThis(this);
        }

        #endregion

        #region private Data

        Plane mPlane;
        bool mActive = true;

        #endregion
    }
}
