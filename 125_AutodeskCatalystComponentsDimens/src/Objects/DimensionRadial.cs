/*
 * Abstract dimension that measures a circle's radius, with the circle's centre, normal and radius
 * supplied by subclasses. It stores one segment position that serves as its screen positioning
 * point. The window x-coordinates of that point and the circle centre decide the text alignment
 * and the screen positioning direction. Save writes the base state and then the point; Load reads
 * them back only for the initial storage version.
 */
using Autodesk.Catalyst.Components.Body;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Dimensions.Graphics;
using Autodesk.Catalyst.Components.Dimensions.Objects.FakeMoniker;
using Autodesk.Catalyst.Components.Dimensions.Properties;
using Autodesk.Catalyst.Components.Display.Common;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Types;

namespace Autodesk.Catalyst.Components.Dimensions.Objects
{
    public abstract class DimensionRadial : DimensionBase, IDisplayNode
    {
        private Point3d mSegmentPosition;
        public DimensionRadial(IRegisteredTypeActivationContext context) : base(context)
        {

        }

        public DimensionRadial(ComponentDefinition componentDefinition) : base(componentDefinition)
        {

        }

        /// <summary>
        /// Only this constructor sets the radius prefix on the text and the segment position.
        /// </summary>
        public DimensionRadial(ComponentDefinition componentDefinition, Point3d segPt):base(componentDefinition)
        {
            Text.Prefix = Resources.RadiusPrefix;
            mSegmentPosition = segPt;
        }

        public abstract Point3d CircleCenter { get; }
        public abstract Vector3d CircleNormal { get; }

        public abstract double Radius { get; }
        public override double Value
        {
            get { return Radius; }
        }

        public override Point3d ScreenPositioningPoint
        {
            get { return mSegmentPosition; }
        }

        /// <summary>
        /// Turns the view's screen +x or -x axis into a world direction, picking the side of the
        /// centre on which the segment point appears in the window.
        /// </summary>
        protected void UpdateScreenPositionDirection()
        {
            var center = View.WorldToWindow(CircleCenter);
            var worldPoint = View.WorldToWindow(SegmentPosition);
            if (center.x < worldPoint.x)
            {
                ScreenPositioningDirection = View.ViewToWorld * new Vector3d(1, 0, 0);
            }
            else
            {
                ScreenPositioningDirection = View.ViewToWorld * new Vector3d(-1, 0, 0);
            }
        }

        public View View { get { return Document.ActiveModelSheet.Scene.View; } }

        public Point3d SegmentPosition
        {
            get { return mSegmentPosition; }

            // The existing value is assigned back so its setter runs again, then the direction is
            // recomputed for the new point.
            set
            {
                mSegmentPosition = value;
                ScreenPositioningDistance =
                    ScreenPositioningDistance; // refresh the 2D graphics, since the dynamic values have changed
                UpdateScreenPositionDirection();
            }
        }

        public Autodesk.Catalyst.Components.Display.Geometry.Text.TextAlignment TextAlignment
        {
            // Text sits left-aligned when the point is right of the centre on screen, and
            // right-aligned otherwise, including when they are level.
            get
            {
                var center = View.WorldToWindow(CircleCenter);
                return View.WorldToWindow(mSegmentPosition).x > center.x
                    ? Autodesk.Catalyst.Components.Display.Geometry.Text.TextAlignment.Left
                    : Autodesk.Catalyst.Components.Display.Geometry.Text.TextAlignment.Right;
            }
        }

        public override string Name { get { return Resources.RadialName + Text.DisplayText; }  }

        public override void Save(IStorageContext context)
        {
            context.CurrentStream.PushBase("DimensionBase");
            base.Save(context);
            context.CurrentStream.PopBase();
            context.CurrentStream.SavePoint3d("mSegmentPosition", mSegmentPosition);
        }

        public override void Load(IStorageContext context)
        {
            var version = context.CurrentObject.StorageObjectVersion;
            // Versions other than Initial load nothing, and all fields keep their constructed
            // values.
            if ((ulong)PlugIn.Globals.RegisteredTypeVersions.DimensionRadial.Initial == version)
            {
                context.CurrentStream.PushBase("DimensionBase");
                base.Load(context);
                context.CurrentStream.PopBase();
                context.CurrentStream.LoadPoint3d("mSegmentPosition", out mSegmentPosition);
            }
        }

        public override IDisplayNodeGraphicsFactory GraphicsFactory
        {
            get { return RadialDimensionGraphicsFactory.Instance; }
        }
    }
}
