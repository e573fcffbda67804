using Autodesk.Catalyst.Components.Controls.Objects;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Controls.Handlers;
using Autodesk.Catalyst.Freeway.UI.Commands.Properties;
using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;

namespace Autodesk.Catalyst.Freeway.UI.Commands.Ribbons
{
    /// <summary>
    /// The mode, solid design, surfaces and sketch constraints groups of the model Home tab. The
    /// group identifiers are the ones the mode selection manager (misc commands) looks up: it swaps
    /// "Group-Solid" and "Fusion Surfaces" by mode and reorders the first control of "Group-Mode".
    /// </summary>
    internal partial class HomeForModel
    {
        /// <summary>
        /// Builds the mode group: one split button whose items are the assembly, solid and surface
        /// mode commands.
        /// </summary>
        internal static RibbonPageGroup CreateModeGroup(ControlDefinitions controlDefinitions, Application application)
        {
            RibbonPageGroup group = controlDefinitions.CreateRibbonPageGroup("Group-Mode");
            group.Text = Home3D.RibbonGroup_Mode;
            group.Order = 1;

            RibbonControlSplitButton modeButton = (RibbonControlSplitButton)controlDefinitions.CreateRibbonControlSplitButton("Group-Mode-Split", RibbonListButtonStyle.SplitButton);
            modeButton.RibbonControlSize = RibbonControlSize.Large;
            modeButton.ShowText = true;
            modeButton.Items.Add(CreateCommandButton(controlDefinitions, application, Names.Commands.AssemblyModeSelectionCommand, Home3D.RibbonGroup_Mode_Assembly));
            modeButton.Items.Add(CreateCommandButton(controlDefinitions, application, Names.Commands.SolidModeSelectionCommand, Home3D.RibbonGroup_Mode_Solid));
            modeButton.Items.Add(CreateCommandButton(controlDefinitions, application, Names.Commands.SurfaceModeSelectionCommand, Home3D.RibbonGroup_Mode_Surface));
            group.Controls.Add(modeButton);

            return group;
        }

        /// <summary>
        /// Builds the solid design group: the feature, primitive and edit commands of solid mode.
        /// </summary>
        internal static RibbonPageGroup CreateDesignGroup(ControlDefinitions controlDefinitions, Application application)
        {
            RibbonPageGroup group = controlDefinitions.CreateRibbonPageGroup("Group-Solid");
            group.Text = Home3D.RibbonGroupSolid;
            group.Order = 3;

            group.Controls.Add(CreateCommandButton(controlDefinitions, application, Names.Commands.ExtrudeCommand, Home3D.RibbonControlExtrude));
            group.Controls.Add(CreateCommandButton(controlDefinitions, application, Names.Commands.RevolveCommand, Home3D.RibbonControlRevolve));
            group.Controls.Add(CreateCommandButton(controlDefinitions, application, Names.Commands.SweepCommand, Home3D.RibbonControlSweep));
            group.Controls.Add(CreateCommandButton(controlDefinitions, application, Names.Commands.LoftCommand, Home3D.RibbonControlLoft));
            group.Controls.Add(CreateCommandButton(controlDefinitions, application, Names.Commands.PressPullCommand, Home3D.RibbonControlPressPull));
            group.Controls.Add(CreateCommandButton(controlDefinitions, application, Names.Commands.DragFilletEdgeCommand, Home3D.RibbonControlFillet));
            group.Controls.Add(CreateCommandButton(controlDefinitions, application, Names.Commands.ChamferCommand, Home3D.RibbonControlChamfer));
            group.Controls.Add(CreateCommandButton(controlDefinitions, application, Names.Commands.MoveCommand, Home3D.RibbonControlMove));
            group.Controls.Add(CreateCommandButton(controlDefinitions, application, Names.Commands.BooleanCommand, Home3D.RibbonControlBoolean));
            group.Controls.Add(CreateCommandButton(controlDefinitions, application, Names.Commands.BoxCommand, Home3D.RibbonControlTextBox));
            group.Controls.Add(CreateCommandButton(controlDefinitions, application, Names.Commands.CylinderCommand, Home3D.RibbonControlTextCylinder));
            group.Controls.Add(CreateCommandButton(controlDefinitions, application, Names.Commands.SphereCommand, Home3D.RibbonControlTextSphere));
            group.Controls.Add(CreateCommandButton(controlDefinitions, application, Names.Commands.TorusCommand, Home3D.RibbonControlTextTorus));
            group.Controls.Add(CreateCommandButton(controlDefinitions, application, Names.Commands.DeleteCommand, Home3D.RibbonControlDelete));

            return group;
        }

        /// <summary>
        /// Builds the surfaces group: the surface commands of surface mode.
        /// </summary>
        internal static RibbonPageGroup CreateSurfacesGroup(ControlDefinitions controlDefinitions, Application application)
        {
            RibbonPageGroup group = controlDefinitions.CreateRibbonPageGroup("Fusion Surfaces");
            group.Text = Home3D.RibbonGroupSurfaces;
            group.Order = 4;

            group.Controls.Add(CreateCommandButton(controlDefinitions, application, Names.Commands.SurfaceExtrudeCommand, Home3D.RibbonControlSurfaceExtrude));
            group.Controls.Add(CreateCommandButton(controlDefinitions, application, Names.Commands.SurfaceRevolveCommand, Home3D.RibbonControlSurfaceRevolve));
            group.Controls.Add(CreateCommandButton(controlDefinitions, application, Names.Commands.SurfaceSweepCommand, Home3D.RibbonControlSurfaceSweep));
            group.Controls.Add(CreateCommandButton(controlDefinitions, application, Names.Commands.SurfaceLoftCommand, Home3D.RibbonControlSurfaceLoft));
            group.Controls.Add(CreateCommandButton(controlDefinitions, application, Names.Commands.PatchCommand, Home3D.RibbonControlPatch));
            group.Controls.Add(CreateCommandButton(controlDefinitions, application, Names.Commands.SurfaceOffsetCommand, Home3D.RibbonControlSurfaceOffset));
            group.Controls.Add(CreateCommandButton(controlDefinitions, application, Names.Commands.ThickenCommand, Home3D.RibbonControlThicken));
            group.Controls.Add(CreateCommandButton(controlDefinitions, application, Names.Commands.StitchCommand, Home3D.RibbonControlStitch));
            group.Controls.Add(CreateCommandButton(controlDefinitions, application, Names.Commands.UnstitchCommand, Home3D.RibbonControlUnstitch));
            group.Controls.Add(CreateCommandButton(controlDefinitions, application, Names.Commands.SurfaceTrimCommand, Home3D.RibbonControlTrim));
            group.Controls.Add(CreateCommandButton(controlDefinitions, application, Names.Commands.ReplaceFaceCommand, Home3D.RibbonControlReplaceFace));
            group.Controls.Add(CreateCommandButton(controlDefinitions, application, Names.Commands.DeleteFaceCommand, Home3D.RibbonControlFaceDelete));
            group.Controls.Add(CreateCommandButton(controlDefinitions, application, Names.Commands.ReverseNormalCommand, Home3D.RibbonControlReverseNormal));
            group.Controls.Add(CreateCommandButton(controlDefinitions, application, Names.Commands.ValidateCommand, Home3D.RibbonControlValidate));
            group.Controls.Add(CreateCommandButton(controlDefinitions, application, Names.Commands.SculptCommand, Home3D.RibbonControlSculpt));
            group.Controls.Add(CreateCommandButton(controlDefinitions, application, Names.Commands.NewGroupCommand, Home3D.RibbonControlNewGroup));

            return group;
        }

        /// <summary>
        /// Builds the sketch constraints group (shown when sketches keep their own constraints).
        /// </summary>
        internal static RibbonPageGroup CreateSketchConstraintsGroup(ControlDefinitions controlDefinitions, Application application)
        {
            RibbonPageGroup group = controlDefinitions.CreateRibbonPageGroup("Group-SketchConstraints");
            group.Text = Home3D.RibbonGroupSketchConstraint;
            group.Order = 12;

            group.Controls.Add(CreateCommandButton(controlDefinitions, application, Names.Commands.CoincidentConstraintSketchingCommand, Home3D.RibbonControlCoincident));
            group.Controls.Add(CreateCommandButton(controlDefinitions, application, Names.Commands.CollinearConstraintSketchingCommand, Home3D.RibbonControlCollinear));
            group.Controls.Add(CreateCommandButton(controlDefinitions, application, Names.Commands.ConcentricConstraintSketchingCommand, Home3D.RibbonControlConcentric));
            group.Controls.Add(CreateCommandButton(controlDefinitions, application, Names.Commands.MidPointConstraintSketchingCommand, Home3D.RibbonControlMidPoint));
            group.Controls.Add(CreateCommandButton(controlDefinitions, application, Names.Commands.LockGeometrySketchCommand, Home3D.RibbonControlFix));
            group.Controls.Add(CreateCommandButton(controlDefinitions, application, Names.Commands.ParallelConstraintSketchingCommand, Home3D.RibbonControlParallel));
            group.Controls.Add(CreateCommandButton(controlDefinitions, application, Names.Commands.PerpendicularConstraintSketchingCommand, Home3D.RibbonControlPerpendicular));
            group.Controls.Add(CreateCommandButton(controlDefinitions, application, Names.Commands.HorizontalConstraintSketchingCommand, Home3D.RibbonControlHorizontal));
            group.Controls.Add(CreateCommandButton(controlDefinitions, application, Names.Commands.VerticalConstraintSketchingCommand, Home3D.RibbonControlVertical));
            group.Controls.Add(CreateCommandButton(controlDefinitions, application, Names.Commands.TangentConstraintSketchingCommand, Home3D.RibbonControlTangent));
            group.Controls.Add(CreateCommandButton(controlDefinitions, application, Names.Commands.SmoothConstraintSketchingCommand, Home3D.RibbonControlSmooth));
            group.Controls.Add(CreateCommandButton(controlDefinitions, application, Names.Commands.SymmetricConstraintSketchingCommand, Home3D.RibbonControlSymmetric));
            group.Controls.Add(CreateCommandButton(controlDefinitions, application, Names.Commands.EqualConstraintSketchingCommand, Home3D.RibbonControlEqual));

            return group;
        }

        /// <summary>
        /// A text button for the command registered under the name; the button and its command are
        /// paired by that name, as everywhere on this page.
        /// </summary>
        private static RibbonControlButton CreateCommandButton(ControlDefinitions controlDefinitions, Application application, string commandName, string text)
        {
            RibbonControlButton button = controlDefinitions.CreateRibbonControlButton(commandName);
            button.Text = text;
            button.ShowText = true;
            button.Handler = (IRibbonControlButtonHandler)application.CommandManager.Commands[commandName];
            return button;
        }
    }
}
