/*
 * Builds the construction group of the model Home ribbon: three large split buttons, for planes,
 * axes and points, each with a dropdown of buttons that each start one creation command. Every
 * button is keyed by a command name from Names.Commands, and its handler comes from looking up
 * that same name in the application's command manager, so the names and the registered commands
 * must agree. All items are created first, then added to their split buttons, then the split
 * buttons are stacked in the group with row breaks between them. The finished group is returned to
 * the caller.
 */
namespace Autodesk.Catalyst.Freeway.UI.Commands.Ribbons
{
    using Autodesk.Catalyst.Components.Controls.Objects;
    using Autodesk.Catalyst.Components.Framework.Objects;
    using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
    using Autodesk.Catalyst.Freeway.Properties;
    using Autodesk.Catalyst.Freeway.UI.Commands.Properties;
    using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;

    internal partial class HomeForModel
    {
        /// <summary>
        /// Every control comes from controlDefinitions and every handler from application, so the
        /// command manager must already hold all eighteen commands named below when this runs.
        /// </summary>
        internal static RibbonPageGroup CreateConstructionGroup(ControlDefinitions controlDefinitions, Application application)
        {
            // The group id is a fixed string, while the caption shown to the user comes from the
            // localized Home3D resources on the next line.
            var homeModelGroupConstruction = controlDefinitions.CreateRibbonPageGroup("Group-Construction");
            homeModelGroupConstruction.Text = Home3D.RibbonGroupConstruction;
            // Order positions this group among the other groups on the same page.
            homeModelGroupConstruction.Order = 6;

            // The split button and its first dropdown item are both keyed by this command name, so
            // the button face and the offset-face entry refer to the same command.
            string OffsetFacePlane = Names.Commands.OffsetFaceWorkPlaneCommand;
            // The result of the as-cast is dereferenced on the following lines, so the factory has
            // to return a RibbonControlSplitButton for this call.
            var ribbonPlane = controlDefinitions.CreateRibbonControlSplitButton(OffsetFacePlane, RibbonListButtonStyle.SmallWithoutText) as RibbonControlSplitButton;
            ribbonPlane.Text = Home3D.RibbonControlPlane;
            ribbonPlane.Icon = FreewayResource.Construction_Plane32;
            // These flags, the large size and the list settings are repeated on the axis and point
            // split buttons so the three controls look alike; a change to one usually belongs on
            // all three.
            ribbonPlane.IsSynchronizedWithCurrentItem = true;
            ribbonPlane.ShowText = true;
            ribbonPlane.IsSplit = true;
            ribbonPlane.ShowImage = true;
            ribbonPlane.RibbonControlSize = RibbonControlSize.Large;
            // The dropdown shows small icons with labels, which is why each item below sets its
            // own Icon and Description.
            ribbonPlane.ListStyle = RibbonSplitButtonListStyle.IconsWithLabel;
            ribbonPlane.ListImageSize = RibbonImageSize.Small;

            // Each dropdown item keeps the shared caption as Text and is told apart only by
            // Description and Icon; all eight plane items follow this same four-step pattern.
            var ribbonPlaneOffsetFace = controlDefinitions.CreateRibbonControlButton(OffsetFacePlane);
            ribbonPlaneOffsetFace.Text = Home3D.RibbonControlPlane;
            ribbonPlaneOffsetFace.Description = Home3D.RibbonControlOffsetFacePlane;
            ribbonPlaneOffsetFace.Icon = FreewayResource.plane_by_offset;
            // The lookup relies on the command manager holding a command under exactly this name
            // when the ribbon is built.
            ribbonPlaneOffsetFace.Handler = application.CommandManager.Commands[OffsetFacePlane];

            string TangentFacePlane = Names.Commands.TangentFaceWorkPlaneCommand;
            var ribbonPlaneTangent = controlDefinitions.CreateRibbonControlButton(TangentFacePlane);
            ribbonPlaneTangent.Text = Home3D.RibbonControlPlane;
            ribbonPlaneTangent.Description = Home3D.RibbonControlTangentPlane;
            ribbonPlaneTangent.Icon = FreewayResource.plane_tangent;
            ribbonPlaneTangent.Handler = application.CommandManager.Commands[TangentFacePlane];

            // Three-points plane entry, built with the same pattern as the offset-face item.
            string ThreePoints = Names.Commands.ThreePointsWorkPlaneCommand;
            var ribbonPlaneThreePoints = controlDefinitions.CreateRibbonControlButton(ThreePoints);
            ribbonPlaneThreePoints.Text = Home3D.RibbonControlPlane;
            ribbonPlaneThreePoints.Description = Home3D.RibbonControlThreePointsPlane;
            ribbonPlaneThreePoints.Icon = FreewayResource.plane_by_3_points;
            ribbonPlaneThreePoints.Handler = application.CommandManager.Commands[ThreePoints];

            // The local name says two planes, but the button's description and icon are for a mid
            // plane.
            string TwoPlanes = Names.Commands.TwoPlanesWorkPlaneCommand;
            var ribbonPlaneMiddlePlane = controlDefinitions.CreateRibbonControlButton(TwoPlanes);
            ribbonPlaneMiddlePlane.Text = Home3D.RibbonControlPlane;
            ribbonPlaneMiddlePlane.Description = Home3D.RibbonControlMidPlane;
            ribbonPlaneMiddlePlane.Icon = FreewayResource.midplane;
            ribbonPlaneMiddlePlane.Handler = application.CommandManager.Commands[TwoPlanes];

            string PointAxis = Names.Commands.PointAxisWorkPlaneCommand;
            var ribbonPlanePointAxis = controlDefinitions.CreateRibbonControlButton(PointAxis);
            ribbonPlanePointAxis.Text = Home3D.RibbonControlPlane;
            ribbonPlanePointAxis.Description = Home3D.RibbonControlPointAxisPlane;
            ribbonPlanePointAxis.Icon = FreewayResource.plane_by_point_and_axis;
            ribbonPlanePointAxis.Handler = application.CommandManager.Commands[PointAxis];

            string AngularPlane = Names.Commands.AngularWorkPlaneCommand;
            var ribbonPlaneAngularPlane = controlDefinitions.CreateRibbonControlButton(AngularPlane);
            ribbonPlaneAngularPlane.Text = Home3D.RibbonControlPlane;
            ribbonPlaneAngularPlane.Description = Home3D.RibbonControlAnglePlane;
            ribbonPlaneAngularPlane.Icon = FreewayResource.plane_by_angle;
            ribbonPlaneAngularPlane.Handler = application.CommandManager.Commands[AngularPlane];

            // Created before the on-path item but shown after it, because the dropdown order comes
            // from the Add calls further down, not from creation order.
            string TwoAxis = Names.Commands.TwoAxisWorkPlaneCommand;
            var ribbonPlaneTwoAxis = controlDefinitions.CreateRibbonControlButton(TwoAxis);
            ribbonPlaneTwoAxis.Text = Home3D.RibbonControlPlane;
            ribbonPlaneTwoAxis.Description = Home3D.RibbonControlTwoAxisPlane;
            ribbonPlaneTwoAxis.Icon = FreewayResource.TwoEdgePlane;
            ribbonPlaneTwoAxis.Handler = application.CommandManager.Commands[TwoAxis];

            string OnPath = Names.Commands.OnPathWorkPlaneCommand;
            var ribbonPlaneOnPath = controlDefinitions.CreateRibbonControlButton(OnPath);
            ribbonPlaneOnPath.Text = Home3D.RibbonControlPlane;
            ribbonPlaneOnPath.Description = Home3D.RibbonControlOnPathPlane;
            ribbonPlaneOnPath.Icon = FreewayResource.plane_by_point_on_curve;
            ribbonPlaneOnPath.Handler = application.CommandManager.Commands[OnPath];

            // The axis split button repeats the plane pattern, with the cylindrical-face command
            // as both its key and its first list item.
            string CylindricalFace = Names.Commands.CylindricalFaceWorkAxisCommand;
            // The same as-cast rule holds here: the next lines dereference the result.
            var ribbonAxis = controlDefinitions.CreateRibbonControlSplitButton(CylindricalFace, RibbonListButtonStyle.SmallWithoutText) as RibbonControlSplitButton;
            ribbonAxis.Text = Home3D.RibbonControlAxis;
            ribbonAxis.Icon = FreewayResource.Construction_Axis16;
            ribbonAxis.IsSynchronizedWithCurrentItem = true;
            ribbonAxis.IsSplit = true;
            ribbonAxis.ShowImage = true;
            ribbonAxis.ShowText = true;
            ribbonAxis.RibbonControlSize = RibbonControlSize.Large;
            ribbonAxis.ListStyle = RibbonSplitButtonListStyle.IconsWithLabel;
            ribbonAxis.ListImageSize = RibbonImageSize.Small;

            // Like the plane items, every axis item reuses the axis caption as Text and differs by
            // Description and Icon.
            var ribbonAxisCylindricalFace = controlDefinitions.CreateRibbonControlButton(CylindricalFace);
            ribbonAxisCylindricalFace.Text = Home3D.RibbonControlAxis;
            ribbonAxisCylindricalFace.Description = Home3D.RibbonControlCylindricalAxis;
            ribbonAxisCylindricalFace.Icon = FreewayResource.axis_on_cylinder;
            ribbonAxisCylindricalFace.Handler = application.CommandManager.Commands[CylindricalFace];

            string TwoPlanesAxis = Names.Commands.TwoPlanesWorkAxisCommand;
            var ribbonAxisTwoPlane = controlDefinitions.CreateRibbonControlButton(TwoPlanesAxis);
            ribbonAxisTwoPlane.Text = Home3D.RibbonControlAxis;
            ribbonAxisTwoPlane.Description = Home3D.RibbonControlTwoPlanesAxis;
            ribbonAxisTwoPlane.Icon = FreewayResource.axis_at_two_planes;
            ribbonAxisTwoPlane.Handler = application.CommandManager.Commands[TwoPlanesAxis];

            string NormalFace = Names.Commands.NormalToFaceWorkAxisCommand;
            var ribbonAxisNormalFace = controlDefinitions.CreateRibbonControlButton(NormalFace);
            ribbonAxisNormalFace.Text = Home3D.RibbonControlAxis;
            ribbonAxisNormalFace.Description = Home3D.RibbonControlNormalAxis;
            ribbonAxisNormalFace.Icon = FreewayResource.axis_normal_at_point;
            ribbonAxisNormalFace.Handler = application.CommandManager.Commands[NormalFace];

            // Created fourth but listed fifth, after the two-points item, because of the order of
            // the Add calls below.
            string NormalFacePoint = Names.Commands.NormalAxisPointWorkAxisCommand;
            RibbonControlButton ribbonAxisNormalOrigin = controlDefinitions.CreateRibbonControlButton(NormalFacePoint);
            ribbonAxisNormalOrigin.Text = Home3D.RibbonControlAxis;
            ribbonAxisNormalOrigin.Description = Home3D.RibbonControlNormalAxisPoint;
            ribbonAxisNormalOrigin.Icon = FreewayResource.axis_normal_at_point_onFace;
            ribbonAxisNormalOrigin.Handler = application.CommandManager.Commands[NormalFacePoint];

            string TwoPoints = Names.Commands.TwoPointsWorkAxisCommand;
            var ribbonAxisTwoPoints = controlDefinitions.CreateRibbonControlButton(TwoPoints);
            ribbonAxisTwoPoints.Text = Home3D.RibbonControlAxis;
            ribbonAxisTwoPoints.Description = Home3D.RibbonControlTwoPointsAxis;
            ribbonAxisTwoPoints.Icon = FreewayResource.axis_at_two_points;
            ribbonAxisTwoPoints.Handler = application.CommandManager.Commands[TwoPoints];

            // The local PlaneAxisPoint holds the edge work-axis command, and the button's
            // description and icon match an edge axis.
            string PlaneAxisPoint = Names.Commands.EdgeWorkAxisCommand;
            var ribbonAxisPlanePoint = controlDefinitions.CreateRibbonControlButton(PlaneAxisPoint);
            ribbonAxisPlanePoint.Text = Home3D.RibbonControlAxis;
            ribbonAxisPlanePoint.Description = Home3D.RibbonControlEdgeAxis;
            ribbonAxisPlanePoint.Icon = FreewayResource.axis_at_edge;
            ribbonAxisPlanePoint.Handler = application.CommandManager.Commands[PlaneAxisPoint];

            // The point split button is keyed by the two-edges command, which is also its first
            // list entry.
            string CommonPoint = Names.Commands.TwoEdgesWorkPointCommand;
            var ribbonPoint = controlDefinitions.CreateRibbonControlSplitButton(CommonPoint, RibbonListButtonStyle.SmallWithoutText) as RibbonControlSplitButton;
            ribbonPoint.Text = Home3D.RibbonControlPoints;
            ribbonPoint.Icon = FreewayResource.Construction_Point16;
            ribbonPoint.RibbonControlSize = RibbonControlSize.Large;
            ribbonPoint.IsSynchronizedWithCurrentItem = true;
            ribbonPoint.IsSplit = true;
            ribbonPoint.ShowText = true;
            ribbonPoint.ShowImage = true;
            ribbonPoint.ListStyle = RibbonSplitButtonListStyle.IconsWithLabel;
            ribbonPoint.ListImageSize = RibbonImageSize.Small;

            // Point items reuse the points caption as Text, so Description is what tells the four
            // entries apart.
            var ribbonPointCommonPoint = controlDefinitions.CreateRibbonControlButton(CommonPoint);
            ribbonPointCommonPoint.Text = Home3D.RibbonControlPoints;
            ribbonPointCommonPoint.Description = Home3D.RibbonControlTwoEdgesCommonPoint;
            ribbonPointCommonPoint.Icon = FreewayResource.point_at_two_edges;
            ribbonPointCommonPoint.Handler = application.CommandManager.Commands[CommonPoint];

            string ThreePlanes = Names.Commands.ThreePlanesWorkPointCommand;
            var ribbonPointThreePlanes = controlDefinitions.CreateRibbonControlButton(ThreePlanes);
            ribbonPointThreePlanes.Text = Home3D.RibbonControlPoints;
            ribbonPointThreePlanes.Description = Home3D.RibbonControlThreePlanesPoint;
            ribbonPointThreePlanes.Icon = FreewayResource.point_at_three_planes;
            ribbonPointThreePlanes.Handler = application.CommandManager.Commands[ThreePlanes];

            // The local PlaneAxis holds the face-and-axis work-point command.
            string PlaneAxis = Names.Commands.FaceAxisWorkPointCommand;
            var ribbonPointPlaneAxis = controlDefinitions.CreateRibbonControlButton(PlaneAxis);
            ribbonPointPlaneAxis.Text = Home3D.RibbonControlPoints;
            ribbonPointPlaneAxis.Description = Home3D.RibbonControlFacePlaneAxisPoint;
            ribbonPointPlaneAxis.Icon = FreewayResource.point_at_axis_and_face;
            ribbonPointPlaneAxis.Handler = application.CommandManager.Commands[PlaneAxis];

            // Last point entry; it is also added last to the point list.
            string Center = Names.Commands.CenterPointWorkPointCommand;
            var ribbonPointCenter = controlDefinitions.CreateRibbonControlButton(Center);
            ribbonPointCenter.Text = Home3D.RibbonControlPoints;
            ribbonPointCenter.Description = Home3D.RibbonControlCenterPointWorkPoint;
            ribbonPointCenter.Icon = FreewayResource.point_at_center;
            ribbonPointCenter.Handler = application.CommandManager.Commands[Center];

            var ribbonSepHorizontal = controlDefinitions.CreateRibbonControlSeparator();
            ribbonSepHorizontal.SeparatorStyle = RibbonControlSeparatorStyle.Horizontal;
            var ribbonSepVertical = controlDefinitions.CreateRibbonControlSeparator();
            ribbonSepVertical.SeparatorStyle = RibbonControlSeparatorStyle.Vertical;
            // This single row-break instance is added twice below, once between the plane and axis
            // buttons and once between the axis and point buttons.
            var ribbonSeparatorRow = controlDefinitions.CreateRibbonControlRowBreak();

            // The order of these Add calls fixes the dropdown order; here the on-path item comes
            // before the two-axis item, the reverse of their creation order.
            ribbonPlane.Items.Add(ribbonPlaneOffsetFace);
            ribbonPlane.Items.Add(ribbonPlaneTangent);
            ribbonPlane.Items.Add(ribbonPlaneThreePoints);
            ribbonPlane.Items.Add(ribbonPlaneMiddlePlane);
            ribbonPlane.Items.Add(ribbonPlanePointAxis);
            ribbonPlane.Items.Add(ribbonPlaneAngularPlane);
            ribbonPlane.Items.Add(ribbonPlaneOnPath);
            ribbonPlane.Items.Add(ribbonPlaneTwoAxis);

            // Axis list order: two-points comes before the normal-at-point-on-face item even
            // though it was created after it.
            ribbonAxis.Items.Add(ribbonAxisCylindricalFace);
            ribbonAxis.Items.Add(ribbonAxisTwoPlane);
            ribbonAxis.Items.Add(ribbonAxisNormalFace);
            ribbonAxis.Items.Add(ribbonAxisTwoPoints);
            ribbonAxis.Items.Add(ribbonAxisNormalOrigin);
            ribbonAxis.Items.Add(ribbonAxisPlanePoint);

            // Point entries are added in the same order they were created.
            ribbonPoint.Items.Add(ribbonPointCommonPoint);
            ribbonPoint.Items.Add(ribbonPointThreePlanes);
            ribbonPoint.Items.Add(ribbonPointPlaneAxis);
            ribbonPoint.Items.Add(ribbonPointCenter);

            // The group receives plane, axis and point split buttons in that order, with the row
            // break between each pair, so each split button sits on its own row.
            homeModelGroupConstruction.Controls.Add(ribbonPlane);
            homeModelGroupConstruction.Controls.Add(ribbonSeparatorRow);
            homeModelGroupConstruction.Controls.Add(ribbonAxis);
            homeModelGroupConstruction.Controls.Add(ribbonSeparatorRow);
            homeModelGroupConstruction.Controls.Add(ribbonPoint);
            // The group is returned fully populated; attaching it to a page is left to the caller.
            return homeModelGroupConstruction;
        }
    }
}
