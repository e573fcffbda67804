/*
 * Builds the Draw group of the model ribbon page. Each sketching control is made by command name
 * and bound to the command of that same name in the application's command manager. CreateDrawGroup
 * first creates and configures the buttons and split buttons. It then nests them: items go into
 * split-button lists, and controls go into one page sub-group or straight into the group. The
 * trim/extend list is the one exception, because its items are attached as soon as each is
 * configured. Because of this, the order of the Items.Add and Controls.Add calls near the end
 * decides what the user sees, not the order of creation. Besides resource captions and icons, the
 * only outside state read is the static Sketch.UseNewSketchDimension flag, which decides whether a
 * dimension button is appended.
 */
using System;
using Autodesk.Catalyst.Freeway.Bases.Commands;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Components.Controls.Objects;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Ordinals;
using Autodesk.Catalyst.Components.Interfaces;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Ordinals.View;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Ordinals.File;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Commands;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Output;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Application;
using Autodesk.Catalyst.Components.Core.Objects;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Chooser;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Ordinals.Book;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Models;
using Autodesk.Catalyst.UI.Common.Objects;
using Autodesk.Catalyst.Components.Framework.Interfaces;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Browser;
using Autodesk.Catalyst.Freeway.UI.Commands.Properties;
using Autodesk.Catalyst.Freeway.Properties;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Canvas;
using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;


namespace Autodesk.Catalyst.Freeway.UI.Commands.Ribbons
{
    /// <summary>
    /// This class contains methods to create Home for Model group
    /// </summary>
    internal partial class HomeForModel
    {
        #region internal methods


        /// <summary>
        /// Creates draw group.
        /// </summary>
        /// <param name="controlDefinitions">The controlDefinitions.</param>
        internal static RibbonPageGroup CreateDrawGroup(
            ControlDefinitions controlDefinitions,
            Autodesk.Catalyst.Components.Framework.Objects.Application application)
        {
            // The group is requested by the fixed id "Group-Draw" and is the value this method
            // returns. Every placed control ends up inside it, either directly (the Draw split
            // menu) or through the sub-group attached last.
            RibbonPageGroup homeForModelDraw =
                controlDefinitions.CreateRibbonPageGroup("Group-Draw");
            // These settings are fixed constants applied before any control is added. The caption
            // comes from the Home3D resources, and no value here is computed.
            homeForModelDraw.CollapseItemPriority = 80;
            homeForModelDraw.Text = Home3D.RibbonGroupDraw;
            homeForModelDraw.Order = 2;

            // The line/arc command name is used twice: as the id of the Draw split button and as
            // the id of its first list item, so the split button and its default entry share one
            // command key. The circle, rectangle, arc, polygon, trim/extend and canvas split
            // buttons below follow the same pattern.
            string lineArcSketchingCommand = Names.Commands.LineArcSketchingCommand;
            // The factory result is cast with 'as'. If the returned control were not a
            // RibbonControlSplitButton, the variable would be null and the first property
            // assignment would throw a NullReferenceException. Every split button below depends on
            // the same cast.
            RibbonControlSplitButton homeForModelDrawMenu =
                controlDefinitions.CreateRibbonControlSplitButton(
                    lineArcSketchingCommand) as RibbonControlSplitButton;
            homeForModelDrawMenu.Text = Home3D.RibbonControlDraw;
            homeForModelDrawMenu.RibbonControlSize = RibbonControlSize.Medium;
            // Unlike the other split buttons, this one is Medium-sized, shows its text and uses
            // medium list images. Its three entries (line/arc, spline and point) are attached in
            // the assembly block near the end.
            homeForModelDrawMenu.IsSynchronizedWithCurrentItem = true;
            homeForModelDrawMenu.ShowImage = true;
            homeForModelDrawMenu.ShowText = true;
            homeForModelDrawMenu.IsSplit = true;
            homeForModelDrawMenu.ListStyle = RibbonSplitButtonListStyle.ImageAndTextVertical;
            homeForModelDrawMenu.ListImageSize = RibbonImageSize.Medium;

            // Each button follows the same recipe. It is created by command name, given its
            // caption, image/text flags and icon, and then its Handler is set to the entry in
            // application.CommandManager.Commands under that same name. Holding the name in one
            // local keeps the control id and its handler paired.
            RibbonControlButton homeForModelLineArc =
                controlDefinitions.CreateRibbonControlButton(
                    lineArcSketchingCommand);
            homeForModelLineArc.Text = Home3D.RibbonControlDraw;
            homeForModelLineArc.ShowImage = true;
            homeForModelLineArc.ShowText = true;
            homeForModelLineArc.Icon = FreewayResource.IconLineArc;
            // The handler is looked up once, while the group is built, and the control keeps
            // whatever object the indexer returned at that moment.
            homeForModelLineArc.Handler = 
                application.CommandManager.Commands[lineArcSketchingCommand];

            // The spline button sets both Icon and Image, whereas the line/arc entry sets only
            // Icon. So the two neighbouring list entries differ in which image properties are
            // filled.
            string splineSketchingCommand = Names.Commands.SplineSketchingCommand;
            RibbonControlButton homeForModelDrawSpline =
                controlDefinitions.CreateRibbonControlButton(
                    splineSketchingCommand);
            homeForModelDrawSpline.Text = Home3D.RibbonControlSpline;
            homeForModelDrawSpline.ShowImage = true;
            homeForModelDrawSpline.ShowText = true;
            homeForModelDrawSpline.Icon = FreewayResource.Draw_Spline;
            homeForModelDrawSpline.Handler =
                application.CommandManager.Commands[splineSketchingCommand];
            // Image is a bitmap made from a separate Draw_Spline16 icon resource, not from the
            // Draw_Spline icon assigned to Icon above.
            homeForModelDrawSpline.Image =
                FreewayResource.Draw_Spline16.ToBitmap();

            // This is the circle split button: large and image-only. Its list, filled near the
            // end, holds five circle variants plus the ellipse command, with the center-radius
            // circle first.
            string circleCenterRadiusSketchingCommand = Names.Commands.CircleCenterRadiusSketchingCommand;
            RibbonControlSplitButton homeForModelDrawCenter =
                controlDefinitions.CreateRibbonControlSplitButton(
                    circleCenterRadiusSketchingCommand) as RibbonControlSplitButton;
            homeForModelDrawCenter.IsSynchronizedWithCurrentItem = true;
            homeForModelDrawCenter.ShowText = false;                                             
            homeForModelDrawCenter.IsSplit = true;
            homeForModelDrawCenter.ShowImage = true;
            homeForModelDrawCenter.RibbonControlSize = RibbonControlSize.Large;
            homeForModelDrawCenter.ListStyle = RibbonSplitButtonListStyle.ImageAndTextVertical;
            homeForModelDrawCenter.ListImageSize = RibbonImageSize.Large;

            // This is the first entry of the circle list. It shares its command name with the
            // split button created just above, which is what makes it the list's default.
            RibbonControlButton homeForModelDCircleCenter =
                controlDefinitions.CreateRibbonControlButton(
                    circleCenterRadiusSketchingCommand);
            homeForModelDCircleCenter.Text = Home3D.RibbonControlCircle;
            homeForModelDCircleCenter.ShowImage = true;
            homeForModelDCircleCenter.ShowText = false;
            homeForModelDCircleCenter.Icon = FreewayResource.Draw_CircleCenterRadius;
            homeForModelDCircleCenter.RibbonControlSize = RibbonControlSize.Large;
            homeForModelDCircleCenter.Handler =
                application.CommandManager.Commands[circleCenterRadiusSketchingCommand];

            // The two-point, three-point, two-tangent and three-tangent circle buttons set
            // ShowText true. The center-radius and ellipse entries set it false. All six are Large
            // and bound to their handlers by name in the same way.
            string circle2PtSketchingCommand = Names.Commands.Circle2PtSketchingCommand;
            RibbonControlButton homeForModelCircle2p =
                controlDefinitions.CreateRibbonControlButton(
                    circle2PtSketchingCommand);
            homeForModelCircle2p.Text = Home3D.RibbonControlCircle2p;
            homeForModelCircle2p.ShowImage = true;
            homeForModelCircle2p.ShowText = true;
            homeForModelCircle2p.Icon = FreewayResource.Draw_Circle2Pt;
            homeForModelCircle2p.RibbonControlSize = RibbonControlSize.Large;
            homeForModelCircle2p.Handler =
                application.CommandManager.Commands[circle2PtSketchingCommand];

            string circle3PtSketchingCommand = Names.Commands.Circle3PtSketchingCommand;
            RibbonControlButton homeForModelCircle3p =
                controlDefinitions.CreateRibbonControlButton(
                    circle3PtSketchingCommand);
            homeForModelCircle3p.Text = Home3D.RibbonControlCircle3p;
            homeForModelCircle3p.ShowImage = true;
            homeForModelCircle3p.ShowText = true;
            homeForModelCircle3p.Icon = FreewayResource.Draw_Circle3Pt;
            homeForModelCircle3p.RibbonControlSize = RibbonControlSize.Large;
            homeForModelCircle3p.Handler =
                application.CommandManager.Commands[circle3PtSketchingCommand];

            string circle2TangentRadiusSketchingCommand = Names.Commands.Circle2TangentRadiusSketchingCommand;
            RibbonControlButton homeForModelCircle2Tangent =
                controlDefinitions.CreateRibbonControlButton(
                    circle2TangentRadiusSketchingCommand);
            homeForModelCircle2Tangent.Text = Home3D.RibbonControlCircle2Tan;
            homeForModelCircle2Tangent.ShowImage = true;
            homeForModelCircle2Tangent.ShowText = true;
            homeForModelCircle2Tangent.Icon = FreewayResource.Draw_Circle2TangentRadius;
            homeForModelCircle2Tangent.RibbonControlSize = RibbonControlSize.Large;
            homeForModelCircle2Tangent.Handler =
                application.CommandManager.Commands[circle2TangentRadiusSketchingCommand];

            string circle3TangentSketchingCommand = Names.Commands.Circle3TangentSketchingCommand;
            RibbonControlButton homeForModelCircle3Tangent =
                controlDefinitions.CreateRibbonControlButton(
                    circle3TangentSketchingCommand);
            homeForModelCircle3Tangent.Text = Home3D.RibbonControlCircle3Tan;
            homeForModelCircle3Tangent.ShowImage = true;
            homeForModelCircle3Tangent.ShowText = true;
            homeForModelCircle3Tangent.Icon = FreewayResource.Draw_Circle3Tangent;
            homeForModelCircle3Tangent.RibbonControlSize = RibbonControlSize.Large;
            homeForModelCircle3Tangent.Handler =
                application.CommandManager.Commands[circle3TangentSketchingCommand];

            // The ellipse command has no split button of its own. It is added as the sixth and
            // last entry of the circle list.
            string ellipseCenter2PtSketchingCommand = Names.Commands.EllipseCenter2PtSketchingCommand;
            RibbonControlButton homeForModelDEllipseCenter =
                controlDefinitions.CreateRibbonControlButton(
                    ellipseCenter2PtSketchingCommand);
            homeForModelDEllipseCenter.Text = Home3D.RibbonControlEllipseCenter2Pt;
            homeForModelDEllipseCenter.ShowImage = true;
            homeForModelDEllipseCenter.ShowText = false;
            homeForModelDEllipseCenter.Icon = FreewayResource.Draw_EllipseCenter2Pt;
            homeForModelDEllipseCenter.RibbonControlSize = RibbonControlSize.Large;
            homeForModelDEllipseCenter.Handler =
                application.CommandManager.Commands[ellipseCenter2PtSketchingCommand];

            // This is the rectangle split button, keyed by the two-point rectangle command that
            // also becomes its first list item. Its three rectangle variants are attached in the
            // assembly block.
            string rect2PtSketchingCommand = Names.Commands.Rectangle2PtSketchingCommand;
            RibbonControlSplitButton homeForModelSplitRect2P =
                controlDefinitions.CreateRibbonControlSplitButton(
                    rect2PtSketchingCommand) as RibbonControlSplitButton;
            homeForModelSplitRect2P.IsSynchronizedWithCurrentItem = true;
            homeForModelSplitRect2P.ShowText = false;
            homeForModelSplitRect2P.IsSplit = true;
            homeForModelSplitRect2P.ShowImage = true;
            homeForModelSplitRect2P.RibbonControlSize = RibbonControlSize.Large;
            homeForModelSplitRect2P.ListStyle = RibbonSplitButtonListStyle.ImageAndTextVertical;
            homeForModelSplitRect2P.ListImageSize = RibbonImageSize.Large;

            // The two-point rectangle item shares its command with the split button above. Like
            // the split button, it hides its text and is Large.
            RibbonControlButton homeForModelRect2P =
                controlDefinitions.CreateRibbonControlButton(
                    rect2PtSketchingCommand);
            homeForModelRect2P.Text = Home3D.RibbonControlRectangle2P;
            homeForModelRect2P.ShowImage = true;
            homeForModelRect2P.ShowText = false;
            homeForModelRect2P.Icon = FreewayResource.Draw_Rectangle2Pt;
            homeForModelRect2P.RibbonControlSize = RibbonControlSize.Large;
            homeForModelRect2P.Handler =
                application.CommandManager.Commands[rect2PtSketchingCommand];

            // The three-point and center rectangle buttons are configured the same way as the
            // two-point one; only the caption, icon and command differ.
            string rect3PtSketchingCommand = Names.Commands.Rectangle3PtSketchingCommand;
            RibbonControlButton homeForModelRect3P =
                controlDefinitions.CreateRibbonControlButton(
                    rect3PtSketchingCommand);
            homeForModelRect3P.Text = Home3D.RibbonControlRectangle3P;
            homeForModelRect3P.ShowImage = true;
            homeForModelRect3P.ShowText = false;
            homeForModelRect3P.Icon = FreewayResource.Draw_Rectangle3Pt;
            homeForModelRect3P.RibbonControlSize = RibbonControlSize.Large;
            homeForModelRect3P.Handler =
                application.CommandManager.Commands[rect3PtSketchingCommand];

            string rectCenterSketchingCommand = Names.Commands.RectangleCenterSketchingCommand;
            RibbonControlButton homeForModelRectCenter =
                controlDefinitions.CreateRibbonControlButton(
                    rectCenterSketchingCommand);
            homeForModelRectCenter.Text = Home3D.RibbonControlRectangleCenter;
            homeForModelRectCenter.ShowImage = true;
            homeForModelRectCenter.ShowText = false;
            homeForModelRectCenter.Icon = FreewayResource.Draw_RectangleCenter;
            homeForModelRectCenter.RibbonControlSize = RibbonControlSize.Large;
            homeForModelRectCenter.Handler =
                application.CommandManager.Commands[rectCenterSketchingCommand];

            // This is the arc split button, keyed by the three-point arc command. It receives only
            // two entries: the three-point arc and the center-two-point arc.
            string arc3PtSketchingCommand = Names.Commands.Arc3PtSketchingCommand;
            RibbonControlSplitButton homeForModelDrawArc =
                controlDefinitions.CreateRibbonControlSplitButton(
                    arc3PtSketchingCommand) as RibbonControlSplitButton;
            homeForModelDrawArc.IsSynchronizedWithCurrentItem = true;
            homeForModelDrawArc.ShowText = false;
            homeForModelDrawArc.IsSplit = true;
            homeForModelDrawArc.ShowImage = true;
            homeForModelDrawArc.RibbonControlSize = RibbonControlSize.Large;
            homeForModelDrawArc.ListStyle = RibbonSplitButtonListStyle.ImageAndTextVertical;
            homeForModelDrawArc.ListImageSize = RibbonImageSize.Large;

            // The three-point arc item shares its command with the arc split button and is added
            // first, so it is that list's default entry.
            RibbonControlButton homeForModelDraw3PArc =
                controlDefinitions.CreateRibbonControlButton(
                    arc3PtSketchingCommand);
            homeForModelDraw3PArc.Text = Home3D.RibbonControlDraw3PArc;
            homeForModelDraw3PArc.ShowImage = true;
            homeForModelDraw3PArc.ShowText = false;
            homeForModelDraw3PArc.Icon = FreewayResource.Draw_Arc3Pt;
            homeForModelDraw3PArc.RibbonControlSize = RibbonControlSize.Large;
            homeForModelDraw3PArc.Handler =
                application.CommandManager.Commands[arc3PtSketchingCommand];

            // The center-two-point arc is the second and last entry of the arc list.
            string arcCenter2PtSketchingCommand = Names.Commands.ArcCenter2PtSketchingCommand;
            RibbonControlButton homeForModelDrawArcCenter =
                controlDefinitions.CreateRibbonControlButton(
                    arcCenter2PtSketchingCommand);
            homeForModelDrawArcCenter.Text = Home3D.RibbonControlDrawArcCenter2Pt;
            homeForModelDrawArcCenter.ShowImage = true;
            homeForModelDrawArcCenter.ShowText = false;
            homeForModelDrawArcCenter.Icon = FreewayResource.Draw_ArcCenter2Pt;
            homeForModelDrawArcCenter.RibbonControlSize = RibbonControlSize.Large;
            homeForModelDrawArcCenter.Handler =
                application.CommandManager.Commands[arcCenter2PtSketchingCommand];

            // This is the polygon split button, keyed by the inscribed-polygon command. That
            // command is also the first of its three list items: inscribed, circumscribed, edge.
            string polygonInscribedSketchCommand = Names.Commands.PolygonInscribedSketchCommand;
            RibbonControlSplitButton homeForModelSplitPolygon =
                controlDefinitions.CreateRibbonControlSplitButton(
                    polygonInscribedSketchCommand) as RibbonControlSplitButton;
            homeForModelSplitPolygon.IsSynchronizedWithCurrentItem = true;
            homeForModelSplitPolygon.ShowText = false;
            homeForModelSplitPolygon.IsSplit = true;
            homeForModelSplitPolygon.ShowImage = true;
            homeForModelSplitPolygon.RibbonControlSize = RibbonControlSize.Large;
            homeForModelSplitPolygon.ListStyle = RibbonSplitButtonListStyle.ImageAndTextVertical;
            homeForModelSplitPolygon.ListImageSize = RibbonImageSize.Large;

            RibbonControlButton homeForModelDPolygonInscribed =
                controlDefinitions.CreateRibbonControlButton(
                    polygonInscribedSketchCommand);
            homeForModelDPolygonInscribed.Text = Home3D.RibbonControlPolygonInscribed;
            homeForModelDPolygonInscribed.ShowImage = true;
            homeForModelDPolygonInscribed.ShowText = false;
            homeForModelDPolygonInscribed.Icon = FreewayResource.Draw_PolygonInscribed;
            homeForModelDPolygonInscribed.RibbonControlSize = RibbonControlSize.Large;
            homeForModelDPolygonInscribed.Handler =
                application.CommandManager.Commands[polygonInscribedSketchCommand];

            // The circumscribed and edge polygon buttons follow the same recipe as the inscribed
            // one and are added to the polygon list after it, in that order.
            string polygonCircumscribedSketchCommand = Names.Commands.PolygonCircumscribedSketchCommand;
            RibbonControlButton homeForModelDPolygonCircumscribed =
                controlDefinitions.CreateRibbonControlButton(
                    polygonCircumscribedSketchCommand);
            homeForModelDPolygonCircumscribed.Text = Home3D.RibbonControlPolygonCircumscribed;
            homeForModelDPolygonCircumscribed.ShowImage = true;
            homeForModelDPolygonCircumscribed.ShowText = false;
            homeForModelDPolygonCircumscribed.Icon = FreewayResource.Draw_PolygonCircumscribed;
            homeForModelDPolygonCircumscribed.RibbonControlSize = RibbonControlSize.Large;
            homeForModelDPolygonCircumscribed.Handler =
                application.CommandManager.Commands[polygonCircumscribedSketchCommand];

            string polygonEdgeSketchCommand = Names.Commands.PolygonEdgeSketchCommand;
            RibbonControlButton homeForModelDPolygonEdge =
                controlDefinitions.CreateRibbonControlButton(
                    polygonEdgeSketchCommand);
            homeForModelDPolygonEdge.Text = Home3D.RibbonControlPolygonEdge;
            homeForModelDPolygonEdge.ShowImage = true;
            homeForModelDPolygonEdge.ShowText = false;
            homeForModelDPolygonEdge.Icon = FreewayResource.Draw_PolygonEdge;
            homeForModelDPolygonEdge.RibbonControlSize = RibbonControlSize.Large;
            homeForModelDPolygonEdge.Handler =
                application.CommandManager.Commands[polygonEdgeSketchCommand];

            // Fillet is a standalone large button. It sits in the sub-group's second run, directly
            // after the rectangle split button, rather than in any split list.
            string filletSketchCommand = Names.Commands.FilletSketchCommand;
            RibbonControlButton homeForModelFillet =
                controlDefinitions.CreateRibbonControlButton(
                    filletSketchCommand);
            homeForModelFillet.Text = Home3D.RibbonControlDrawFillet;
            homeForModelFillet.ShowImage = true;
            homeForModelFillet.ShowText = false;
            homeForModelFillet.Icon = FreewayResource.Draw_Fillet;
            homeForModelFillet.RibbonControlSize = RibbonControlSize.Large;
            homeForModelFillet.Handler =
                application.CommandManager.Commands[filletSketchCommand];

            // This is the trim/extend split button, keyed by the trim-extend command, which is
            // also the first of its two list items.
            string trimExtendSketchCommand = Names.Commands.TrimExtendSketchCommand;
            RibbonControlSplitButton homeForModelSplitTrimExtend =
                controlDefinitions.CreateRibbonControlSplitButton(
                    trimExtendSketchCommand) as RibbonControlSplitButton;
            homeForModelSplitTrimExtend.IsSynchronizedWithCurrentItem = true;
            homeForModelSplitTrimExtend.ShowText = false;
            homeForModelSplitTrimExtend.IsSplit = true;
            homeForModelSplitTrimExtend.ShowImage = true;
            // This is the only split button in the group that is given an Icon of its own. It
            // reuses the Draw_TrimExtend icon that its first item also receives.
            homeForModelSplitTrimExtend.Icon = FreewayResource.Draw_TrimExtend;
            homeForModelSplitTrimExtend.RibbonControlSize = RibbonControlSize.Large;
            homeForModelSplitTrimExtend.ListStyle = RibbonSplitButtonListStyle.ImageAndTextVertical;
            homeForModelSplitTrimExtend.ListImageSize = RibbonImageSize.Large;

            // The trim-extend item shares its command with the split button just configured.
            RibbonControlButton homeForModelTrimExtend =
                controlDefinitions.CreateRibbonControlButton(
                    trimExtendSketchCommand);
            homeForModelTrimExtend.Text = Home3D.RibbonControlTrimExtend;
            homeForModelTrimExtend.ShowImage = true;
            homeForModelTrimExtend.ShowText = false;
            homeForModelTrimExtend.Icon = FreewayResource.Draw_TrimExtend;
            homeForModelTrimExtend.RibbonControlSize = RibbonControlSize.Large;
            homeForModelTrimExtend.Handler =
                application.CommandManager.Commands[trimExtendSketchCommand];
            // The other split buttons have their items attached in one block near the end of the
            // method. This list is instead filled as soon as each item is configured, so
            // trim-extend becomes its first entry here.
            homeForModelSplitTrimExtend.Items.Add(homeForModelTrimExtend);

            // The extend button uses the Sketch_Extend icon. It is added right after configuration
            // as the second and last entry of the trim/extend list.
            string extendSketchCommand = Names.Commands.ExtendSketchCommand;
            RibbonControlButton homeForModelMenuExtend =
                controlDefinitions.CreateRibbonControlButton(extendSketchCommand);
            homeForModelMenuExtend.Text = Home3D.RibbonControlExtend;
            homeForModelMenuExtend.ShowImage = true;
            homeForModelMenuExtend.ShowText = false;
            homeForModelMenuExtend.Icon = FreewayResource.Sketch_Extend;
            homeForModelMenuExtend.RibbonControlSize = RibbonControlSize.Large;
            homeForModelMenuExtend.Handler =
                application.CommandManager.Commands[extendSketchCommand];
            homeForModelSplitTrimExtend.Items.Add(homeForModelMenuExtend);

            // Project edges is a standalone large button. It is placed in the sub-group's first
            // run, after the circle and polygon split buttons and before the canvas split button.
            string projectEdgesSketchingCommand = Names.Commands.ProjectEdgesSketchingCommand;
            RibbonControlButton homeForModelProjectEdges =
                controlDefinitions.CreateRibbonControlButton(
                    projectEdgesSketchingCommand);
            homeForModelProjectEdges.Text = Home3D.RibbonControlProjectEdges;
            homeForModelProjectEdges.ShowImage = true;
            homeForModelProjectEdges.ShowText = false;
            homeForModelProjectEdges.Icon = FreewayResource.Draw_ProjectEdges;
            homeForModelProjectEdges.RibbonControlSize = RibbonControlSize.Large;
            homeForModelProjectEdges.Handler =
                application.CommandManager.Commands[projectEdgesSketchingCommand];

            //Create Point
            string createPointSketchCommand = Names.Commands.CreatePointSketchingCommand;
            // The point button is Medium-sized and shows its text, in line with the Medium Draw
            // split button. It joins that button's list as the third entry, after line/arc and
            // spline.
            RibbonControlButton homeForModelDDCreatePoint =
                controlDefinitions.CreateRibbonControlButton(
                    createPointSketchCommand);
            homeForModelDDCreatePoint.Text = Home3D.RibbonControlCreatePoint;
            homeForModelDDCreatePoint.ShowImage = true;
            homeForModelDDCreatePoint.ShowText = true;
            homeForModelDDCreatePoint.Icon = FreewayResource.Draw_Point;
            // Medium size here differs from the Large size used by the buttons that go into the
            // circle, rectangle, arc and polygon lists.
            homeForModelDDCreatePoint.RibbonControlSize = RibbonControlSize.Medium;
            homeForModelDDCreatePoint.Handler =
                application.CommandManager.Commands[createPointSketchCommand];

            // Offset is a standalone large button. It is placed in the sub-group's second run,
            // after the long separator and before the new-sketch button.
            string offsetSketchCommand = Names.Commands.OffsetSketchCommand;
            RibbonControlButton homeForModelOffset =
                controlDefinitions.CreateRibbonControlButton(
                    offsetSketchCommand);
            homeForModelOffset.Text = Home3D.RibbonControlSketchOffset;
            homeForModelOffset.ShowImage = true;
            homeForModelOffset.ShowText = false;
            homeForModelOffset.Icon = FreewayResource.Draw_Offset;
            homeForModelOffset.RibbonControlSize = RibbonControlSize.Large;
            homeForModelOffset.Handler =
                application.CommandManager.Commands[offsetSketchCommand];

            string sketchStop = Names.Commands.StopSketchCommand;
            RibbonControlButton homeForModelStopSketch =
                controlDefinitions.CreateRibbonControlButton(sketchStop);
            homeForModelStopSketch.Text = Home3D.RibbonControlStopSketch;
            homeForModelStopSketch.ShowImage = true;
            homeForModelStopSketch.ShowText = true;
            homeForModelStopSketch.Icon = FreewayResource.Draw_StopSketch;
            homeForModelStopSketch.Image =
                FreewayResource.Draw_StopSketch.ToBitmap();
            homeForModelStopSketch.RibbonControlSize = RibbonControlSize.Medium;
            homeForModelStopSketch.Handler =
                application.CommandManager.Commands[sketchStop];

            string reorientSketch = Names.Commands.ReorientSketchCommand;
            RibbonControlButton homeForModelReorientSketch =
                controlDefinitions.CreateRibbonControlButton(reorientSketch);
            homeForModelReorientSketch.Text = Home3D.RibbonControlReorientSketch;
            homeForModelReorientSketch.ShowImage = true;
            homeForModelReorientSketch.ShowText = true;
            homeForModelReorientSketch.Image = FreewayResource.ReorientationGlyphDefault;
            homeForModelReorientSketch.RibbonControlSize = RibbonControlSize.Medium;
            homeForModelReorientSketch.Handler =
                application.CommandManager.Commands[reorientSketch];

            string pasteAutoCADGeomCommand = Names.Commands.PasteAutoCADGeomCommand;
            RibbonControlButton homeForModelPasteAutoCADGeom =
                controlDefinitions.CreateRibbonControlButton(pasteAutoCADGeomCommand);
            homeForModelPasteAutoCADGeom.Text = Home3D.RibbonControlPasteAutoCADGeometry;
            homeForModelPasteAutoCADGeom.ShowImage = true;
            homeForModelPasteAutoCADGeom.ShowText = false;
            homeForModelPasteAutoCADGeom.Icon = FreewayResource.Draw_Paste;
            homeForModelPasteAutoCADGeom.RibbonControlSize = RibbonControlSize.Large;
            homeForModelPasteAutoCADGeom.Handler =
                application.CommandManager.Commands[pasteAutoCADGeomCommand];

            // This long-style separator instance is placed into the sub-group's second run,
            // between the fillet and offset buttons.
            RibbonControlSeperator homeForModelDivider =
                controlDefinitions.CreateRibbonControlSeparator();
            homeForModelDivider.SeparatorStyle = RibbonControlSeparatorStyle.Long;

            RibbonControlSeperator homeForModelDivider2 =
                controlDefinitions.CreateRibbonControlSeparator();
            homeForModelDivider2.SeparatorStyle = RibbonControlSeparatorStyle.Medium;

            // A single row-break instance is created here. It is inserted into the sub-group
            // twice, and those two insertions divide the sub-group's controls into three runs.
            RibbonControlRowBreak homeForModelRowBreak =
                controlDefinitions.CreateRibbonControlRowBreak();

            // The new-sketch button takes its caption from ResourcesDummy rather than Home3D. It
            // is large and image-only, and it closes the sub-group's second run.
            string newSketchCommand = Names.Commands.NewSketchCommand;
            RibbonControlButton homeForModelNewSketch =
                controlDefinitions.CreateRibbonControlButton(newSketchCommand);
            homeForModelNewSketch.Text = ResourcesDummy.RibbonControlNewSketch;
            homeForModelNewSketch.ShowText = false;
            homeForModelNewSketch.ShowImage = true;
            homeForModelNewSketch.RibbonControlSize = RibbonControlSize.Large;
            homeForModelNewSketch.Icon = FreewayResource.NewSketch;
            homeForModelNewSketch.Handler =
                application.CommandManager.Commands[newSketchCommand];

            // This is the canvas split button, keyed by the place-canvas command. Only the place
            // and new canvas items are later added to its list, with place-canvas first.
            string placeCanvas = Names.Commands.CommandPlaceCanvas;
            RibbonControlSplitButton homeForModelSketchSplitCanvas =
                controlDefinitions.CreateRibbonControlSplitButton(
                    placeCanvas) as RibbonControlSplitButton;
            homeForModelSketchSplitCanvas.IsSynchronizedWithCurrentItem = true;
            homeForModelSketchSplitCanvas.ShowText = false;
            homeForModelSketchSplitCanvas.IsSplit = true;
            homeForModelSketchSplitCanvas.ShowImage = true;
            homeForModelSketchSplitCanvas.RibbonControlSize = RibbonControlSize.Large;
            homeForModelSketchSplitCanvas.ListStyle = RibbonSplitButtonListStyle.ImageAndTextVertical;
            homeForModelSketchSplitCanvas.ListImageSize = RibbonImageSize.Large;

            // The place and new canvas items set only Text, Icon and Handler. Their size and
            // image/text flags are left at whatever the factory gives them, unlike the other list
            // items, which set these explicitly.
            RibbonControlButton homeForModelSketchPlaceCanvas =
                controlDefinitions.CreateRibbonControlButton(placeCanvas);
            homeForModelSketchPlaceCanvas.Text = ResourcesView.PlaceCanvas;
            homeForModelSketchPlaceCanvas.Icon =
                FreewayResource.IconImage;
            homeForModelSketchPlaceCanvas.Handler =
                application.CommandManager.Commands[placeCanvas];

            // The new-canvas item is the second and last entry of the canvas list.
            string newCanvas = Names.Commands.CommandNewCanvas;
            RibbonControlButton homeForModelSketchNewCanvas =
                controlDefinitions.CreateRibbonControlButton(newCanvas);
            homeForModelSketchNewCanvas.Text = ResourcesView.NewCanvas;
            homeForModelSketchNewCanvas.Icon =
                FreewayResource.IconImageNew;
            homeForModelSketchNewCanvas.Handler =
                application.CommandManager.Commands[newCanvas];

            string editCanvas = Names.Commands.CommandEditCanvas;
            RibbonControlButton homeForModelSketchEditCanvas =
                controlDefinitions.CreateRibbonControlButton(editCanvas);
            homeForModelSketchEditCanvas.Text = ResourcesView.EditCanvas;
            homeForModelSketchEditCanvas.Icon =
                FreewayResource.IconImageEdit;
            homeForModelSketchEditCanvas.Handler =
                application.CommandManager.Commands[editCanvas];

            string canvasCalibrate = Names.Commands.CommandCanvasCalibrate;
            RibbonControlButton homeForModelSketchCalibrateCanvas =
                controlDefinitions.CreateRibbonControlButton(canvasCalibrate);
            homeForModelSketchCalibrateCanvas.Text = ResourcesView.CanvasCalibrate;
            homeForModelSketchCalibrateCanvas.Icon =
                FreewayResource.IconImageCalibrate;
            homeForModelSketchCalibrateCanvas.Handler =
                application.CommandManager.Commands[canvasCalibrate];

            string canvasTransparency = Names.Commands.CommandCanvasTransparency;
            RibbonControlButton homeForModelSketchTransparencyCanvas =
                controlDefinitions.CreateRibbonControlButton(canvasTransparency);
            homeForModelSketchTransparencyCanvas.Text = ResourcesView.CanvasTransparence;
            homeForModelSketchTransparencyCanvas.Icon =
                FreewayResource.IconImageTransparency;
            homeForModelSketchTransparencyCanvas.Handler =
                application.CommandManager.Commands[canvasTransparency];

            string canvasBackGround = Names.Commands.CommandCanvasBackGround;
            RibbonControlButton homeForModelSketchBackgroundCanvas =
                controlDefinitions.CreateRibbonControlButton(canvasBackGround );
            homeForModelSketchBackgroundCanvas.Text = ResourcesView.CanvasHideBackGround;
            homeForModelSketchBackgroundCanvas.Icon =
                FreewayResource.IconImageBackGround;
            homeForModelSketchBackgroundCanvas.Handler =
                application.CommandManager.Commands[canvasBackGround ];

            string canvasEditInAliasSketch = Names.Commands.CommandEditCanvasInAliasSketch;
            RibbonControlButton homeForModelSketchEditInASCanvas =
                controlDefinitions.CreateRibbonControlButton(canvasEditInAliasSketch);
            homeForModelSketchEditInASCanvas.Text = ResourcesView.CanvasEditInAliasSketch;
            homeForModelSketchEditInASCanvas.Icon =
                FreewayResource.IconImageSBD;
            homeForModelSketchEditInASCanvas.Handler =
                application.CommandManager.Commands[canvasEditInAliasSketch];

            string updateCanvas = Names.Commands.CommandUpdateCanvas;
            RibbonControlButton homeForModelSketchUpdateCanvas =
                controlDefinitions.CreateRibbonControlButton(updateCanvas);
            homeForModelSketchUpdateCanvas.Text = ResourcesView.UpdatCanvas;
            homeForModelSketchUpdateCanvas.Icon =
                FreewayResource.IconImageUpdate;
            homeForModelSketchUpdateCanvas.Handler =
                application.CommandManager.Commands[updateCanvas];

            // Assembly phase. The order of these Items.Add calls fixes the order of entries in
            // each split list, and the first item added to each list shares its command with the
            // split button itself.
            homeForModelDrawMenu.Items.Add(homeForModelLineArc);
            homeForModelDrawMenu.Items.Add(homeForModelDrawSpline);
            // The point item goes last in the Draw list, after line/arc and spline.
            homeForModelDrawMenu.Items.Add(homeForModelDDCreatePoint);

            // The Draw split menu is added straight to the group before the sub-group, so it is
            // the group's first control. Every other placed control goes through the sub-group.
            homeForModelDraw.Controls.Add(homeForModelDrawMenu);

            // The circle list order is center-radius, two-point, three-point, two-tangent-radius,
            // three-tangent, and then ellipse.
            homeForModelDrawCenter.Items.Add(homeForModelDCircleCenter);
            homeForModelDrawCenter.Items.Add(homeForModelCircle2p);
            homeForModelDrawCenter.Items.Add(homeForModelCircle3p);
            homeForModelDrawCenter.Items.Add(homeForModelCircle2Tangent);
            homeForModelDrawCenter.Items.Add(homeForModelCircle3Tangent);
            homeForModelDrawCenter.Items.Add(homeForModelDEllipseCenter);

            // The rectangle list order is two-point, three-point, and then center.
            homeForModelSplitRect2P.Items.Add(homeForModelRect2P);
            homeForModelSplitRect2P.Items.Add(homeForModelRect3P);
            homeForModelSplitRect2P.Items.Add(homeForModelRectCenter);

            // The arc list holds the three-point arc followed by the center-two-point arc.
            homeForModelDrawArc.Items.Add(homeForModelDraw3PArc);
            homeForModelDrawArc.Items.Add(homeForModelDrawArcCenter);

            // The polygon list order is inscribed, circumscribed, and then edge.
            homeForModelSplitPolygon.Items.Add(homeForModelDPolygonInscribed);
            homeForModelSplitPolygon.Items.Add(homeForModelDPolygonCircumscribed);
            homeForModelSplitPolygon.Items.Add(homeForModelDPolygonEdge);

            // The canvas list receives the place-canvas item first and the new-canvas item second.
            homeForModelSketchSplitCanvas.Items.Add(homeForModelSketchPlaceCanvas);
            homeForModelSketchSplitCanvas.Items.Add(homeForModelSketchNewCanvas);

            // The sub-group id is a fresh Guid string, so each call gives the sub-group a
            // different id. Within this method the sub-group is only filled and then attached to
            // the group; it is never looked up by that id.
            RibbonPageSubGroup homeForModelDrawSubGroup =
                controlDefinitions.CreateRibbonPageSubGroup(Guid.NewGuid().ToString());
            // First run, up to the first row break: circle split, polygon split, project edges,
            // and the canvas split button.
            homeForModelDrawSubGroup.Controls.Add(homeForModelDrawCenter);
            homeForModelDrawSubGroup.Controls.Add(homeForModelSplitPolygon);
            homeForModelDrawSubGroup.Controls.Add(homeForModelProjectEdges);
            homeForModelDrawSubGroup.Controls.Add(homeForModelSketchSplitCanvas);
            homeForModelDrawSubGroup.Controls.Add(homeForModelRowBreak);
            // Second run, up to the second row break: rectangle split, fillet, the long separator,
            // offset and new sketch.
            homeForModelDrawSubGroup.Controls.Add(homeForModelSplitRect2P);
            homeForModelDrawSubGroup.Controls.Add(homeForModelFillet);
            homeForModelDrawSubGroup.Controls.Add(homeForModelDivider);
            homeForModelDrawSubGroup.Controls.Add(homeForModelDivider);
            homeForModelDrawSubGroup.Controls.Add(homeForModelDivider);
            homeForModelDrawSubGroup.Controls.Add(homeForModelOffset);
            homeForModelDrawSubGroup.Controls.Add(homeForModelNewSketch);
            homeForModelDrawSubGroup.Controls.Add(homeForModelRowBreak);
            // Third run: arc split and trim/extend split, followed by the dimension button when
            // the flag below is set.
            homeForModelDrawSubGroup.Controls.Add(homeForModelDrawArc);
            homeForModelDrawSubGroup.Controls.Add(homeForModelSplitTrimExtend);

            // The static Sketch.UseNewSketchDimension flag is read once while the group is built.
            // When it is false no dimension button is created at all, and changing the flag
            // afterwards does not alter a group that has already been returned.
            if (Autodesk.Catalyst.Freeway.PlugIns.Objects.Sketch.UseNewSketchDimension)
            {
                //Use the New Sketch Dimension UI code
                string createSketchDimensionCommand = Names.Commands.CreateSketchDimensionCommand;
                // The dimension button follows the same create-and-bind recipe and is appended
                // last, so it ends the third run. It sets both Icon and an Image made from the
                // same Annotate_Dimension16 icon.
                RibbonControlButton homeForModelCreateSketchDimension =
                    controlDefinitions.CreateRibbonControlButton(createSketchDimensionCommand);
                homeForModelCreateSketchDimension.Text = "Sketch Dimension";
                homeForModelCreateSketchDimension.ShowText = false;
                homeForModelCreateSketchDimension.ShowImage = true;
                homeForModelCreateSketchDimension.Icon = FreewayResource.Annotate_Dimension16;
                homeForModelCreateSketchDimension.Handler =
                    application.CommandManager.Commands[createSketchDimensionCommand];
                homeForModelCreateSketchDimension.Image = FreewayResource.Annotate_Dimension16.ToBitmap();
                homeForModelCreateSketchDimension.RibbonControlSize = RibbonControlSize.Large;
                homeForModelDrawSubGroup.Controls.Add(homeForModelCreateSketchDimension);
            }

            // The sub-group is attached after the Draw split menu, which makes it the group's
            // second and last control.
            homeForModelDraw.Controls.Add(homeForModelDrawSubGroup);
            
            // This returns the finished group; the method itself never places it on a ribbon page.
            return homeForModelDraw;
        }

        #endregion internal methods
    }
}
