/*
 * A radial dimension whose center, normal and radius all come from a stored circular arc. The full
 * constructor stores the arc, sets the extension length as the screen positioning distance,
 * recomputes the positioning direction and turns screen positioning on. Camera changes recompute
 * that direction again. The arc is saved after the DimensionRadial base state and restored for the
 * Initial version.
 */
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Display.Geometry;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Components.Model.Events;
using Autodesk.Catalyst.Components.Dimensions.PlugIn;


namespace Autodesk.Catalyst.Components.Dimensions.Objects
{
	/// <summary>
	/// Summary description for DimensionRadialCircleArc.
	/// </summary>
	public class DimensionRadialCircleArc : DimensionRadial
    {
        /// <summary>
        /// Source of CircleCenter, CircleNormal and Radius. It stays null after the two shorter
        /// constructors until Circle is set or Load runs, and those getters read it without a
        /// check.
        /// </summary>
        private CircArc3d mArc;

        public DimensionRadialCircleArc( Autodesk.Catalyst.Components.Interfaces.Types.IRegisteredTypeActivationContext context ) : base(context)
		{
		}

        public DimensionRadialCircleArc(ComponentDefinition componentDefinition)
            : base(componentDefinition)
		{
		}

        public DimensionRadialCircleArc(ComponentDefinition componentDefinition, Point3d segPt, double extentionLen, CircArc3d arc)
            : base(componentDefinition, segPt)
        {
            mArc = arc;
            ScreenPositioningDistance = extentionLen;
            UpdateScreenPositionDirection();
            ScreenPositioning = true;
		}

        /// <summary>
        /// Write-only; replacing the arc also calls UpdateGraphics so the drawn dimension follows
        /// the new geometry.
        /// </summary>
        public CircArc3d Circle
        {
            set
            {
                mArc = value;
                this.UpdateGraphics();
            }
        }

        public override Point3d CircleCenter
        {
            get
            {
                return mArc.center;
            }
        }

        public override Vector3d CircleNormal
        {
            get
            {
                return mArc.normal;
            }
        }

        public override double Radius
        {
            get
            {
                return mArc.radius;
            }
        }

        /// <summary>
        /// The base handler runs first, then the positioning direction is recomputed for the new
        /// camera.
        /// </summary>
        protected override void OnCameraChange(CameraEventContext context)
        {
            base.OnCameraChange(context);
            UpdateScreenPositionDirection();
        }

        public override void Save( IStorageContext context )
		{
            context.CurrentStream.PushBase("DimensionRadial");
            base.Save( context );
            context.CurrentStream.PopBase();
            context.CurrentStream.SaveEntity3d("mArc", mArc);
        }

        public override void Load( IStorageContext context )
		{
            ulong storageVersion = context.CurrentObject.StorageObjectVersion;

            if ((ulong)PlugIn.Globals.RegisteredTypeVersions.DimensionRadialCircleArc.Initial == storageVersion)
			{
                context.CurrentStream.PushBase("DimensionRadial");
                base.Load(context);
                context.CurrentStream.PopBase();
                Entity3d entity3d = null;
                // The entity is read as a generic Entity3d and cast; a stored entity that is not a
                // CircArc3d leaves mArc null.
                context.CurrentStream.LoadEntity3d("mArc", out entity3d);
                mArc = entity3d as CircArc3d;
            }
        }
    }
}
