/*
 * Builds the scene graph for a linear dimension: two extension lines, a dimension line with a gap
 * for the text, and an arrowhead at each end. Transfer fits a BoundedPlane through the dimension's
 * two measured points and its placement point. It then projects the dimension line to the window
 * to get a world-per-pixel scale and decides where the dimension line segments end. OnCreate
 * builds a fresh Group from this. OnUpdate either forwards highlight and selection changes on the
 * node path, or clears the group and runs Transfer again.
 */
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Display.Attributes;
using Autodesk.Catalyst.Components.Display.Common;
using Autodesk.Catalyst.Components.Display.Geometry;
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Dimensions.Objects;
using Autodesk.Catalyst.Components.Interfaces.Display;
using CommonStyle = Autodesk.Catalyst.Components.Styles.Objects.CommonStyle;
using System;
using Size = System.Drawing.Size;
using System.Drawing;
namespace Autodesk.Catalyst.Components.Dimensions.Graphics
{
    /// <summary>
    /// Factory for DimensionLinear display nodes.
    /// </summary>
    public class LinearDimensionGraphicsFactory : BaseGraphicsFactory
    {
        private static LinearDimensionGraphicsFactory mInstance;
        /// <summary>
        /// Created lazily on first access and then shared by every caller.
        /// </summary>
        public static LinearDimensionGraphicsFactory Instance
        {
            get
            {
                if (mInstance == null) { mInstance = new LinearDimensionGraphicsFactory(); }
                return mInstance;
            }
        }

        /// <summary>
        /// Fills topNode with child instances, each tagged with the dimension as UserData so that
        /// picking leads back to it. Dimension line segments run from line1P1 to point3 and from
        /// line1P2 to point4; the extension lines join point1 to point4 and point2 to point3.
        /// </summary>
        private void Transfer(DimensionLinear linearDimension, Group topNode)
        {
            topNode.Attributes.SetVisibility(linearDimension.Visibility, 159);
            TransferStyle(linearDimension, topNode);

            Text text = null;

            if (linearDimension.ShowDimensionText)
            {
                text = TransferText(linearDimension, topNode, linearDimension.Text.DisplayText);
            }

            // Text size comes from the renderer in window units; with no text a 1x1 placeholder
            // keeps later arithmetic defined.
            Size sizeOfTextField;
            if(text != null)
            {
                var size = linearDimension.Document.DefaultModelWindow.Renderer.ComputeSize(text);
                sizeOfTextField = size.Size;
            }
            else
            {
                sizeOfTextField = new Size(1, 1);
            }

            var lValue = linearDimension.DimensionStyle.LineStyle.LineColor;
            var boundedplane = new BoundedPlane();
            boundedplane.Fit(linearDimension.Point1, linearDimension.Point2, linearDimension.PointOnDimension);
            var p1 = linearDimension.Document.ActiveModelSheet.Scene.View.WorldToWindow(boundedplane.point3);
            var p2 = linearDimension.Document.ActiveModelSheet.Scene.View.WorldToWindow(boundedplane.point4);
            // Screen-space vector along the dimension line, from point3 to point4.
            var unitVector = p2 - p1;
            // World units per pixel along the dimension line; for example a world length of 10
            // drawn over 200 pixels gives 0.05.
            var lengthScreenToWorld = (boundedplane.point3 - boundedplane.point4).length() / unitVector.length();
            // Default half-gap, kept when no text is shown.
            double textHigh = (0.18);
            if(linearDimension.ShowDimensionText && text != null)
            {
                // Distance along the line, in pixels, from the text centre to where the line
                // leaves the text box through its top or bottom edge (textOutline) or its side
                // edge (textOutCorner). The smaller value is where the line actually exits. For a
                // horizontal line (200,0), y is 0 and textOutline becomes Infinity, so a 60x20
                // text gives 30 px. At 0.05 world units per pixel that makes textHigh 1.5.
                var textOutline = unitVector.length() / Math.Abs(unitVector.y) * sizeOfTextField.Height / 2;
                var textOutCorner = unitVector.length() / Math.Abs(unitVector.x) * sizeOfTextField.Width / 2;
                var realOut = textOutline < textOutCorner ? textOutline : textOutCorner;
                textHigh = lengthScreenToWorld * realOut;
            }
            var lines = new Lines(topNode._StorageProvider, LineFormat.t_Lines);
            // The dot product of (P - point3) and (P - point4) is negative when P lies between the
            // two ends and zero when it sits on one of them. It is positive when P lies outside
            // the span.
            var leaderLength = linearDimension.PointOnDimension - boundedplane.point3;
            var leaderDotProduct = leaderLength.dotProduct(linearDimension.PointOnDimension - boundedplane.point4);
            // True when the dimension line is more than two arrow lengths long on screen, so the
            // arrows fit inside it.
            var normalTransimit = unitVector.length() > linearDimension.DimensionStyle.LeadrStyle.GetPixelSize() * 2;
            // Arrow pixel size plus 6 pixels, turned into world units, used as the outside leader
            // length.
            var leaderLine2d = (linearDimension.DimensionStyle.LeadrStyle.GetPixelSize() + 6) * lengthScreenToWorld;
            Point3d line1P1;
            Point3d line1P2;
            if(linearDimension.ShowDimensionText)
            {
                if(leaderDotProduct <= 0)
                {
                    if (normalTransimit)
                    {
                        if (leaderDotProduct == 0)
                        {
                            // P at an end would leave no room for the text gap, so it is moved
                            // along the line toward point4 by 0.5 times the normal() of point4 -
                            // point3. This changes the dimension object itself.
                            linearDimension.PointOnDimension = boundedplane.point3 +
                                                               0.5*(boundedplane.point4 - boundedplane.point3).normal();

                        }
                        // Leaves a gap of textHigh on each side of P for the text.
                        line1P1 = linearDimension.PointOnDimension + textHigh * (boundedplane.point2 - boundedplane.point1).normal();
                        line1P2 = linearDimension.PointOnDimension - textHigh * (boundedplane.point2 - boundedplane.point1).normal();
                    }
                    else
                    {
                        // Arrows don't fit, so the segments are offset from point3 and point4 by
                        // leaderLine2d along the dimension direction.
                        line1P1 = boundedplane.point3 + leaderLine2d*(boundedplane.point2 - boundedplane.point1).normal();
                        line1P2 = boundedplane.point4 - leaderLine2d * (boundedplane.point2 - boundedplane.point1).normal();
                    }
                }
                else
                {
                    if (normalTransimit)
                    {
                        // P is outside the span: both segments first cover the whole line, and
                        // then the one on P's nearer end is stretched to textHigh past P.
                        line1P1 = boundedplane.point4;
                        line1P2 = boundedplane.point3;
                    }
                    else
                    {
                        line1P1 = boundedplane.point3 + leaderLine2d * (boundedplane.point2 - boundedplane.point1).normal();
                        line1P2 = boundedplane.point4 - leaderLine2d * (boundedplane.point2 - boundedplane.point1).normal();
                    }
                    if (linearDimension.PointOnDimension.distanceTo(boundedplane.point3) <
                         linearDimension.PointOnDimension.distanceTo(boundedplane.point4))
                    {
                        line1P1 = linearDimension.PointOnDimension -
                                   textHigh * (boundedplane.point2 - boundedplane.point1).normal();
                    }
                   else
                    {
                        line1P2 = linearDimension.PointOnDimension +
                                   textHigh * (boundedplane.point2 - boundedplane.point1).normal();
                    }
                }     
            }
               else
                {
                // Without text both segments start at P, so together they reach from point3 to
                // point4 through P.
                line1P1 = linearDimension.PointOnDimension;
                line1P2 = linearDimension.PointOnDimension;
                }

            var outline1Pos = new float[]
                          {
                              (float) boundedplane.point1.x, (float) boundedplane.point1.y, (float) boundedplane.point1.z,
                              (float) boundedplane.point4.x, (float) boundedplane.point4.y, (float) boundedplane.point4.z,
                              (float) boundedplane.point2.x, (float) boundedplane.point2.y, (float) boundedplane.point2.z,
                              (float) boundedplane.point3.x, (float) boundedplane.point3.y, (float) boundedplane.point3.z,
                          };
            var outline1Ind = new[] {0, 1, 2, 3};
            var line1 = new Lines(topNode._StorageProvider, LineFormat.t_Lines);
            line1.Positions = outline1Pos;
            line1.Indices = outline1Ind;
            // With t_Lines each pair of indices is one segment, so four indices give two segments.
            line1.PrimitiveCount = 2;
            var instance1 = new Instance(line1);
            instance1.UserData = linearDimension;
            topNode.AddNode(instance1);

            var outline2Pos = new float[]                          
            {
                (float)line1P1.x,(float)line1P1.y,(float)line1P1.z,
                (float)boundedplane.point3.x,(float)boundedplane.point3.y,(float)boundedplane.point3.z,
                (float)line1P2.x,(float)line1P2.y,(float)line1P2.z,
                (float)boundedplane.point4.x,(float)boundedplane.point4.y,(float)boundedplane.point4.z,
            };
            var outline2Ind = new[] { 0, 1, 2, 3 };
            lines.Positions = outline2Pos;
            lines.Indices = outline2Ind;
            lines.PrimitiveCount = 2;
            var instance2 = new Instance(lines);
            instance2.UserData = linearDimension;
            topNode.AddNode(instance2);
            var triangle1 = new Triangles(topNode._StorageProvider);
            // Flips the arrow direction, so arrows point one way when they fit inside the line and
            // the other way when they sit outside.
            var dot = (normalTransimit == true) ? 1 : -1;
            var lineDirection = (boundedplane.point3 - boundedplane.point4).crossProduct(linearDimension.Document.ActiveModelSheet.Scene.View.Direction);
            // By the vector triple product this equals the view direction minus its component
            // along the dimension line, scaled by the squared line length. It is passed to
            // CreateLeader as the arrow's orientation vector.
            var crossProduct = lineDirection.crossProduct(boundedplane.point3 - boundedplane.point4);
            // The arrow is built at the origin and placed at point3 by the translation attribute
            // below. The pixel scaling attribute keeps it at the leader style's pixel size.
            triangle1 =
                CommonStyle.LeaderLibrary.CreateLeader(topNode._StorageProvider, dot * (boundedplane.point3 - boundedplane.point4), new Point3d(0, 0, 0), crossProduct, 1.0, linearDimension.DimensionStyle.LeadrStyle.ArrowType, linearDimension.DimensionStyle.LineColor) as Triangles;
            triangle1.TwoSided = true;
            var instance3 = new Instance(triangle1);
            instance3.Attributes.SetDepthLayer(255, 64);
            var instance3Matrix = Matrix3d.Identity;
            instance3Matrix.setTranslation(boundedplane.point3);
            var transformattribu1 = new TransformAttribute(instance3Matrix);
            instance3.Attributes.Add(transformattribu1);

            var pixelSizingAttribute1 = new PixelScalingAttribute(linearDimension.DimensionStyle.LeadrStyle.GetPixelSize());
            instance3.Attributes.Add(pixelSizingAttribute1);
            instance3.UserData = linearDimension;
            topNode.AddNode(instance3);
            var triangle2 = new Triangles(topNode._StorageProvider);
            triangle2 =
                CommonStyle.LeaderLibrary.CreateLeader(topNode._StorageProvider, dot * (boundedplane.point4 - boundedplane.point3), new Point3d(0, 0, 0), crossProduct, 1.0, linearDimension.DimensionStyle.LeadrStyle.ArrowType, linearDimension.DimensionStyle.LineColor) as Triangles;
            triangle2.TwoSided = true;
            var instance4 = new Instance(triangle2);
            instance4.Attributes.SetDepthLayer(255, 64);
            var instance4Matrix = Matrix3d.Identity;
            instance4Matrix.setTranslation(boundedplane.point4);
            var transformattribu2 = new TransformAttribute(instance4Matrix);
            instance4.Attributes.Add(transformattribu2);
            // The same pixel scaling attribute object is shared with the first arrow.
            instance4.Attributes.Add(pixelSizingAttribute1);

            instance4.UserData = linearDimension;
            topNode.AddNode(instance4);
        }
        protected override void OnAttach(DisplayNodeGraphicsFactoryAttachRequest request)
        {
            ProcessAttach(request);
        }

        protected override void OnCreate(DisplayNodeGraphicsFactoryCreateRequest request)
        {
            // Objects that are not DimensionLinear get no graphics and leave Result unset.
            var linearDimension = request.DisplayNode.Object as DimensionLinear;
            if (linearDimension == null) { return; }
            var topNode = new Group(linearDimension._StorageProvider);
            Transfer(linearDimension, topNode); 
            request.Result = topNode; 
        }

        protected override void OnUpdate(DisplayNodeGraphicsFactoryUpdateRequest request)
        {
            var linearDimension = request.DisplayNode.Object as DimensionLinear;
            if (linearDimension == null) { return; }
            NodePath path = null;
            var topNode = GetNodeAndPathFromRequest(request, out path) as Group;
            // Drops every trailing copy of the last path entry, then pushes one back, so the path
            // ends in exactly one copy of that node.
            var node = path.Last;
            path.PopLast();
            while (node == path.Last)
            {
                path.PopLast();
            }
            path.PushLast(node);
            if (topNode == null) { return; }
                switch (request.Flags)
                {
                    case UpdateFlags.Highlight:
                        HighLight(path);
                        break;

                    case UpdateFlags.Unhighlight:
                        UnHighLight(path); 
                        break;

                    case UpdateFlags.Select:
                        Select(path); 
                        break;

                    case UpdateFlags.Unselect:
                        UnSelect(path); 
                        break;

                    // Any other flag rebuilds the whole group from the current dimension state.
                    default:
                        ResetNode(topNode);
                        Transfer(linearDimension, topNode);
                        break;
                }
            // Runs for every flag once topNode has been found.
            base.OnUpdate(request); 
        }

        protected override void OnDelete(DisplayNodeGraphicsFactoryDeleteRequest request) { }

        protected override void OnDetach(DisplayNodeGraphicsFactoryDetachRequest request)
        {
            ProcessDetach(request);
        }

        protected override void OnDirty(DisplayNodeGraphicsFactoryDirtyRequest request)
        {
            ProcessDirty(request);
        }

    }
}
