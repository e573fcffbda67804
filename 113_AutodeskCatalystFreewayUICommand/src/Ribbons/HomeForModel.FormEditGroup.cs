/*
 * Builds the ribbon group for form editing: one medium, labelled edit-edge button followed by two
 * stacks of small, icon-only buttons. Each button is created from a command name through the
 * control-definitions factory. It then gets a label, an icon, a size and an image. Its handler is
 * the command that the application's command manager stores under that same name. Each stack is a
 * subgroup whose two buttons sit on separate rows, split by a row break.
 */
namespace Autodesk.Catalyst.Freeway.UI.Commands.Ribbons
{
    using Objects = Autodesk.Catalyst.Components.Controls.Objects;
    using Framework = Autodesk.Catalyst.Components.Framework.Objects;

    internal partial class HomeForModel
    {
        /// <summary>
        /// Looks up one command per button by name in application.CommandManager.Commands while the
        /// group is being built, so the handlers are bound here and not when a button is clicked.
        /// </summary>
        internal static Objects.RibbonPageGroup CreateFormEditGroup(
            Objects.ControlDefinitions controlDefinitions, Framework.Application application)
        {
            Objects.RibbonPageGroup group =
                controlDefinitions.CreateRibbonPageGroup("Group-FormEdit");
            group.Text = Properties.Home3D.RibbonGroupEditForm;
            // Order is given as an unsigned literal, 5u, which matches an unsigned property type.
            group.Order = 5u;

            /// create RibbonControlButton - Edit Edge
            string commandName = Components.FreewayInterfaces.Names.Commands.EditEdgeCommand;
            Objects.RibbonControlButton commandButton =
                controlDefinitions.CreateRibbonControlButton(commandName);

            commandButton.Text = Properties.Home3D.RibbonControlEditEdge;
            commandButton.Icon = Autodesk.Catalyst.Freeway.Properties.FreewayResource.EditForm;
            // Only this button is Medium with its text shown, so it stands alone and labelled. The
            // four buttons after it are Small with ShowText false, so they can stack two to a
            // column.
            commandButton.RibbonControlSize = Objects.RibbonControlSize.Medium;
            commandButton.ShowImage = true;
            commandButton.ShowText = true;

            // homeCommand is reused for every button, so each lookup must come right before its
            // own Handler assignment. Moving a lookup would bind a button to the previous command.
            Framework.Command homeCommand =
                application.CommandManager.Commands[commandName];

            commandButton.Handler = homeCommand;
            // Each button gets both an Icon and an Image, and the Image comes from a separate
            // resource whose name ends in 16.
            commandButton.Image = Autodesk.Catalyst.Freeway.Properties.FreewayResource.ShapeEdge16;

            /// create RibbonControlButton - FormSymmetry
            commandName = Components.FreewayInterfaces.Names.Commands.FormSymmetryCommand;
            Objects.RibbonControlButton commandButtonSymmetry =
                controlDefinitions.CreateRibbonControlButton(commandName);

            commandButtonSymmetry.Text = Properties.Home3D.RibbonControlFormSymmetry;
            commandButtonSymmetry.Icon = Autodesk.Catalyst.Freeway.Properties.FreewayResource.FormSymmetry;
            commandButtonSymmetry.RibbonControlSize = Objects.RibbonControlSize.Small;
            commandButtonSymmetry.ShowImage = true;
            // Hiding the text keeps this button to its icon only; its label is still set in Text
            // above.
            commandButtonSymmetry.ShowText = false;

            homeCommand =
                application.CommandManager.Commands[commandName];

            commandButtonSymmetry.Handler = homeCommand;
            commandButtonSymmetry.Image = Autodesk.Catalyst.Freeway.Properties.FreewayResource.FormSymmetry16;

            /// create RibbonControlButton - EdgeEvaluation
            commandName = Components.FreewayInterfaces.Names.Commands.EdgeEvaluationCommand;
            Objects.RibbonControlButton commandButtonEvaluate =
                controlDefinitions.CreateRibbonControlButton(commandName);

            commandButtonEvaluate.Text = Properties.Home3D.RibbonControlEdgeEvaluation;
            commandButtonEvaluate.Icon = Autodesk.Catalyst.Freeway.Properties.FreewayResource.EdgeEvaluation;
            commandButtonEvaluate.RibbonControlSize = Objects.RibbonControlSize.Small;
            commandButtonEvaluate.ShowImage = true;
            commandButtonEvaluate.ShowText = false;

            homeCommand =
                application.CommandManager.Commands[commandName];

            commandButtonEvaluate.Handler = homeCommand;
            commandButtonEvaluate.Image = Autodesk.Catalyst.Freeway.Properties.FreewayResource.EdgeEvaluation16;

            /// create RibbonControlButton - InsertEdge
            commandName = Components.FreewayInterfaces.Names.Commands.InsertEdgeCommand;
            Objects.RibbonControlButton commandButtonInsertEdge =
                controlDefinitions.CreateRibbonControlButton(commandName);

            commandButtonInsertEdge.Text = Properties.Home3D.RibbonControlInsertEdge;
            commandButtonInsertEdge.Icon = Autodesk.Catalyst.Freeway.Properties.FreewayResource.InsertEdge;
            commandButtonInsertEdge.RibbonControlSize = Objects.RibbonControlSize.Small;
            commandButtonInsertEdge.ShowImage = true;
            commandButtonInsertEdge.ShowText = false;

            homeCommand =
                application.CommandManager.Commands[commandName];

            commandButtonInsertEdge.Handler = homeCommand;
            commandButtonInsertEdge.Image = Autodesk.Catalyst.Freeway.Properties.FreewayResource.InsertEdge16;

            /// create RibbonControlButton - Planarize
            commandName = Components.FreewayInterfaces.Names.Commands.PlanarizeCommand;
            Objects.RibbonControlButton commandButtonPlanarizeEdge =
                controlDefinitions.CreateRibbonControlButton(commandName);

            commandButtonPlanarizeEdge.Text = Properties.Home3D.RibbonControlPlanarizeEdge;
            commandButtonPlanarizeEdge.Icon = Autodesk.Catalyst.Freeway.Properties.FreewayResource.PlanarizeEdge;
            commandButtonPlanarizeEdge.RibbonControlSize = Objects.RibbonControlSize.Small;
            commandButtonPlanarizeEdge.ShowImage = true;
            commandButtonPlanarizeEdge.ShowText = false;

            homeCommand =
                application.CommandManager.Commands[commandName];

            commandButtonPlanarizeEdge.Handler = homeCommand;
            commandButtonPlanarizeEdge.Image = Autodesk.Catalyst.Freeway.Properties.FreewayResource.PlanarizeEdge16;

            Objects.RibbonControlSeperator verticalSeparator =
                controlDefinitions.CreateRibbonControlSeparator();

            verticalSeparator.SeparatorStyle =
                Objects.RibbonControlSeparatorStyle.Vertical;

            Objects.RibbonControlSeperator horizontalSeparate =
               controlDefinitions.CreateRibbonControlSeparator();

            horizontalSeparate.SeparatorStyle =
                Objects.RibbonControlSeparatorStyle.Horizontal;

            // One RowBreak instance is added to both subgroups rather than a separate break for
            // each.
            Objects.RibbonControlRowBreak RowBreak =
                controlDefinitions.CreateRibbonControlRowBreak();

            // A fresh GUID names each subgroup, so the two subgroups never share an identifier,
            // and neither do the subgroups of later calls.
            Objects.RibbonPageSubGroup subgroup0 =
                controlDefinitions.CreateRibbonPageSubGroup(
                System.Guid.NewGuid().ToString());
            // The order of Add calls sets the layout: symmetry goes on the top row, the row break
            // follows, and edge evaluation goes below it.
            subgroup0.Controls.Add(commandButtonSymmetry);
            subgroup0.Controls.Add(RowBreak);
            subgroup0.Controls.Add(commandButtonEvaluate);

            // The edit-edge button is added before the first subgroup, so it appears leftmost in
            // the group.
            group.Controls.Add(commandButton);
            group.Controls.Add(subgroup0);

            Objects.RibbonPageSubGroup subgroup1 =
                controlDefinitions.CreateRibbonPageSubGroup(
                System.Guid.NewGuid().ToString());
            subgroup1.Controls.Add(commandButtonInsertEdge);
            subgroup1.Controls.Add(RowBreak);
            subgroup1.Controls.Add(commandButtonPlanarizeEdge);

            // This second subgroup goes in last. It stacks insert edge over planarize.
            group.Controls.Add(subgroup1);

            // The returned group holds three top-level controls: the edit-edge button, then the
            // two subgroups.
            return group;
        }
    }
}
