/*
 * Builds and rebuilds the scene-graph graphics for a radial dimension. OnCreate wraps a new Group
 * around the dimension and Transfer fills it. OnUpdate either passes highlight and selection
 * changes to a trimmed node path, or clears the group and runs Transfer again. Transfer applies
 * visibility, style and optional text, then adds two instances to the group: a leader polyline and
 * an arrowhead, each with the dimension as UserData. The leader's shape depends on whether the
 * positioning point lies inside the circle and on how large the radius appears on screen.
 */
using System;
using System.Drawing;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Dimensions.Objects;
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Dimensions.Settings;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Dimensions.PlugIn;
using Autodesk.Catalyst.Components.Interfaces.Display;

namespace Autodesk.Catalyst.Components.Dimensions.Graphics
{
	/// <summary>
	/// Summary description for RadialDimensionGraphicsFactory.
	/// </summary>
	public class RadialDimensionGraphicsFactory : BaseGraphicsFactory
	{
        /// <summary>
        /// Backing field for Instance; it stays null until the getter is first read, and the public
        /// constructor can still create separate factories.
        /// </summary>
        private static RadialDimensionGraphicsFactory mInstance = null;
        public static RadialDimensionGraphicsFactory Instance
        {
            get
            {
                if (mInstance == null)
                {
                    mInstance = new RadialDimensionGraphicsFactory();
                }
                return mInstance;
            }
        }
        public RadialDimensionGraphicsFactory()
        {
        }

        /// <summary>
        /// Fills topNode with graphics for radialDimension. OnCreate calls it on an empty group and
        /// OnUpdate calls it after ResetNode, so it only adds nodes and expects none to remain from
        /// earlier.
        /// </summary>
        void Transfer(DimensionRadial radialDimension, Autodesk.Catalyst.Components.Display.Scene.Group topNode)
		{
			topNode.Attributes.SetVisibility(radialDimension.Visibility, 159);
            TransferStyle(radialDimension, topNode);
		    Autodesk.Catalyst.Components.Display.Geometry.Text dimText = null;
            if (radialDimension.ShowDimensionText)
            {
                dimText = TransferText(radialDimension, topNode, radialDimension.Text.DisplayText);
            }

            bool showLeaderLine = true;
            // Measures the on-screen length of the radius along the leader direction by projecting
            // the center and the circle point to window coordinates. If that length is under 1.5
            // times the arrow's pixel size, the leader counts as too short. For example, with a
            // pixel size of 10 the threshold is 15, so a radius that projects to 12 pixels sets
            // showLeaderLine to false.
            Point2d centerInWindow = radialDimension.View.WorldToWindow(radialDimension.CircleCenter);
            // Unit direction from the center toward the positioning point; the circle point, the
            // leader and the hidden-leader start all lie along it.
            Vector3d leaderDir = (radialDimension.ScreenPositioningPoint - radialDimension.CircleCenter).normal();
            Point2d radialPt = radialDimension.View.WorldToWindow(radialDimension.CircleCenter + radialDimension.Radius * leaderDir);
            double ptDistance = centerInWindow.distanceTo(radialPt);
            if (ptDistance < radialDimension.DimensionStyle.LeadrStyle.GetPixelSize() * 1.5)
            {
                showLeaderLine = false;
            }

            Autodesk.Catalyst.Components.Display.Geometry.Lines leaderLine = new Autodesk.Catalyst.Components.Display.Geometry.Lines(topNode._StorageProvider, Autodesk.Catalyst.Components.Interfaces.Display.LineFormat.t_LineStrip);
            Point3d startVetex = radialDimension.CircleCenter;
            // When the leader is hidden, the line starts on the circle instead of at the center,
            // so no segment is drawn across the inside of the circle.
            if (!showLeaderLine)
            {
                startVetex = radialDimension.CircleCenter + (radialDimension.Radius * leaderDir);
            }
            // include
            bool hasInclude = radialDimension.ScreenPositioningPoint.distanceTo(radialDimension.CircleCenter) < radialDimension.Radius;
            // hasInclude is true only when the positioning point is strictly inside the circle; a
            // point exactly on the circle counts as outside.
            if (!hasInclude)
            {
                // Outside the circle: a three-vertex strip from the start through the positioning
                // point to PointOnDimension, which makes two segments.
                leaderLine.Positions = new float[] {
                    (float)startVetex.x, (float)startVetex.y, (float)startVetex.z,
					(float)radialDimension.ScreenPositioningPoint.x, (float)radialDimension.ScreenPositioningPoint.y, (float)radialDimension.ScreenPositioningPoint.z,
					(float)radialDimension.PointOnDimension.x, (float)radialDimension.PointOnDimension.y, (float)radialDimension.PointOnDimension.z};
                leaderLine.Indices = new int[] { 0, 1, 2 };
                leaderLine.PrimitiveCount = 2;
            }
            else
            {
                // Inside the circle: one segment from the start to the circle point. The text, if
                // it was created, moves to the positioning point instead.
                Point3d endVertex = radialDimension.CircleCenter + (radialDimension.Radius * leaderDir);
                leaderLine.Positions = new float[] {
                    (float)startVetex.x, (float)startVetex.y, (float)startVetex.z,
					(float)endVertex.x, (float)endVertex.y, (float)endVertex.z};
                leaderLine.Indices = new int[] { 0, 1 };
                leaderLine.PrimitiveCount = 1;

                if (dimText != null)
                {
                    dimText.Position = radialDimension.ScreenPositioningPoint;
                }
            }
            // Wraps the line geometry in an instance that carries the dimension as UserData, then
            // adds it to the group.
            Autodesk.Catalyst.Components.Display.Scene.Instance instance = new Autodesk.Catalyst.Components.Display.Scene.Instance(leaderLine);
            instance.UserData = radialDimension;
            topNode.AddNode(instance);

            // arrow line

            Autodesk.Catalyst.Components.Display.Geometry.Triangles mLeaderArrow = new Autodesk.Catalyst.Components.Display.Geometry.Triangles(topNode._StorageProvider);
            {
                // z is the offset from the center to the positioning point. x is perpendicular to
                // z and to the active model sheet's scene view direction, not
                // radialDimension.View. y = x × z is perpendicular to both x and z and is passed
                // to CreateLeader.
                Vector3d z = (radialDimension.ScreenPositioningPoint - radialDimension.CircleCenter) ;
                Vector3d x = z.crossProduct(radialDimension.Document.ActiveModelSheet.Scene.View.Direction);
                Vector3d y = x.crossProduct(radialDimension.ScreenPositioningPoint - radialDimension.CircleCenter);
                // The arrow is built along the offset when the leader is shown, and reversed to
                // point back toward the center when it is hidden.
                if (showLeaderLine)
                {
                    mLeaderArrow = Autodesk.Catalyst.Components.Styles.Objects.CommonStyle.LeaderLibrary.CreateLeader(topNode._StorageProvider, radialDimension.ScreenPositioningPoint - radialDimension.CircleCenter, new Point3d(0.0, 0.0, 0.0), y, 1.0, radialDimension.DimensionStyle.LeadrStyle.ArrowType, radialDimension.DimensionStyle.LineColor) as Autodesk.Catalyst.Components.Display.Geometry.Triangles;
                }
                else
                {
                    mLeaderArrow = Autodesk.Catalyst.Components.Styles.Objects.CommonStyle.LeaderLibrary.CreateLeader(topNode._StorageProvider, (radialDimension.CircleCenter - radialDimension.ScreenPositioningPoint), new Point3d(0.0, 0.0, 0.0), y, 1.0, radialDimension.DimensionStyle.LeadrStyle.ArrowType, radialDimension.DimensionStyle.LineColor) as Autodesk.Catalyst.Components.Display.Geometry.Triangles;
                }
                mLeaderArrow.TwoSided = true;
                Autodesk.Catalyst.Components.Display.Scene.Instance leaderArrowInstance = new Autodesk.Catalyst.Components.Display.Scene.Instance(mLeaderArrow);
                Autodesk.Catalyst.Components.Core.Math.Matrix3d mat = Autodesk.Catalyst.Components.Core.Math.Matrix3d.Identity;
                // The arrow geometry is created at the origin with scale 1.0. This translation
                // moves it to CircleCenter plus Value along the unit offset, and the pixel-scaling
                // attribute below sets its on-screen size from the arrow style.
                mat.setTranslation(radialDimension.CircleCenter + radialDimension.Value * (radialDimension.ScreenPositioningPoint - radialDimension.CircleCenter).normal());
                {
                    Autodesk.Catalyst.Components.Display.Attributes.TransformAttribute tranForm = new Autodesk.Catalyst.Components.Display.Attributes.TransformAttribute(mat);
                    leaderArrowInstance.Attributes.Add(tranForm);
                    Autodesk.Catalyst.Components.Display.Attributes.PixelScalingAttribute pixelScalingAttribute = new Autodesk.Catalyst.Components.Display.Attributes.PixelScalingAttribute(radialDimension.DimensionStyle.LeadrStyle.GetPixelSize());
                    leaderArrowInstance.Attributes.Add(pixelScalingAttribute);
                    leaderArrowInstance.UserData = radialDimension;

                    topNode.AddNode(leaderArrowInstance);
                }
            }
		}

		/// <summary>
		/// Attach, detach and dirty requests are handled entirely by the base class's Process
		/// methods.
		/// </summary>
		protected override void OnAttach( Autodesk.Catalyst.Components.Interfaces.Display.DisplayNodeGraphicsFactoryAttachRequest request )
		{
			ProcessAttach( request );
		}

		protected override void OnCreate(Autodesk.Catalyst.Components.Interfaces.Display.DisplayNodeGraphicsFactoryCreateRequest request)
		{
            // Requests whose object is not a DimensionRadial return without setting Result.
            DimensionRadial obj = request.DisplayNode.Object as DimensionRadial;
			if (obj == null)
			{
				return;
			}
			
			Autodesk.Catalyst.Components.Display.Scene.Group topNode = new Autodesk.Catalyst.Components.Display.Scene.Group(obj._StorageProvider);
			Transfer( obj, topNode );

			request.Result = topNode;
		}

        protected override void OnUpdate(Autodesk.Catalyst.Components.Interfaces.Display.DisplayNodeGraphicsFactoryUpdateRequest request)
		{
            DimensionRadial obj = request.DisplayNode.Object as DimensionRadial;
			if (obj == null)
			{
				return;
			}

		    Autodesk.Catalyst.Components.Display.Scene.NodePath nodePath = null;
            Autodesk.Catalyst.Components.Display.Scene.Group topNode = GetNodeAndPathFromRequest(request, out nodePath) as Autodesk.Catalyst.Components.Display.Scene.Group;
            // Collapses repeated copies of the path's last node into one. The last node is popped,
            // any further trailing entries equal to it are popped, and it is pushed back once. For
            // example, a path A, B, L, L becomes A, B, L.
            Autodesk.Catalyst.Components.Display.Scene.Node activeLayer = nodePath.Last;
            nodePath.PopLast();
            while (activeLayer == nodePath.Last)
            {
                nodePath.PopLast();
            }
            nodePath.PushLast(activeLayer);
		    
			if (topNode == null)
			{
				return;
			}

			// Highlight and selection flags act only on the node path. Every other flag discards
			// the group's children and rebuilds them through Transfer.
			switch (request.Flags)
			{
			case Autodesk.Catalyst.Components.Interfaces.Display.UpdateFlags.Highlight:
			        HighLight(nodePath);
				break;
			case Autodesk.Catalyst.Components.Interfaces.Display.UpdateFlags.Unhighlight:
				UnHighLight(nodePath);
				break;
			case Autodesk.Catalyst.Components.Interfaces.Display.UpdateFlags.Select:
				Select(nodePath);
				break;
			case Autodesk.Catalyst.Components.Interfaces.Display.UpdateFlags.Unselect:
				UnSelect(nodePath);
				break;
			default:
                    ResetNode(topNode);
				    Transfer( obj, topNode );
				break;
			}

			base.OnUpdate (request);
		}

		protected override void OnDelete( Autodesk.Catalyst.Components.Interfaces.Display.DisplayNodeGraphicsFactoryDeleteRequest request )
		{
		}

		protected override void OnDetach( Autodesk.Catalyst.Components.Interfaces.Display.DisplayNodeGraphicsFactoryDetachRequest request )
		{
			ProcessDetach( request );
		}

		protected override void OnDirty( Autodesk.Catalyst.Components.Interfaces.Display.DisplayNodeGraphicsFactoryDirtyRequest request )
		{
			ProcessDirty( request );
		}
	}
}
