/*
 * Builds the Simulation ribbon group for the model Home page and returns it without attaching it
 * anywhere. It first reads static availability flags from the simulation command classes. It then
 * adds one button for each available simulation service, in a fixed order. It packs the model
 * simplification and enclosure buttons into a sub-group placed after them. Every button is wired
 * to the command registered under the same name in the application's command manager.
 */
using System;
using Autodesk.Catalyst.Freeway.UI.ApplicationCommands;
using Autodesk.Catalyst.Freeway.UI.CommandFramework;
using Autodesk.Catalyst.Freeway.UI.Commands.Properties;

using Autodesk.Catalyst.Components.Controls.Objects;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Controls.Handlers;

using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Utils;
using Size = System.Drawing.Size;
using Autodesk.Catalyst.Freeway.Properties;
using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;

namespace Autodesk.Catalyst.Freeway.UI.Commands.Ribbons
{
  internal partial class HomeForModel
  {

    /// <summary>
    /// The caller must pass an application whose CommandLineManager is a FreewayCommandLineManager;
    /// otherwise the casts used for the two Moldflow flags throw InvalidCastException before any
    /// control is created.
    /// </summary>
    internal static RibbonPageGroup CreateSimulationGroup(ControlDefinitions controlDefinitions, Application application)
    {
      // Each flag is read once, up front, so one call builds the whole group from a single
      // snapshot of which services are present.
      bool simulateUsingAlgorExists = SimulateUsingAlgorCommand.FusionImporterExists;
      bool simulateUsingAlgorWSExists = SimulateUsingAlgorWSCommand.FusionImporterExists;
      // The Moldflow button needs two things: Moldflow must be available, and the external
      // application name must not equal "MoldFlow" in any letter case. For example, a session
      // launched with "moldflow" as its external application hides this button.
      bool simulateUsingMoldflowExists = SimulateUsingMoldflow.MoldflowAvailable &&
                                         !((FreewayCommandLineManager)application.CommandLineManager).ExternalApplicationName.Equals("MoldFlow", StringComparison.OrdinalIgnoreCase);

      // Uses the same external-application test as the desktop Moldflow flag, but checks the
      // web-service availability property instead.
      bool simulateUsingMoldflowWSExists = SimulateUsingMoldflowWS.MoldflowWSAvailable &&
                                         !((FreewayCommandLineManager)application.CommandLineManager).ExternalApplicationName.Equals("MoldFlow", StringComparison.OrdinalIgnoreCase);
      // The CFD flags use FusionImporterExists, the same property the Algor flags read, each on
      // its own command class.
      bool simulateUsingCFDExists = SimulateUsingCFD.FusionImporterExists;
      bool simulateUsingCFDWSExists = SimulateUsingCFDWS.FusionImporterExists;

      // The group is keyed by the fixed identifier "Group-Simulation"; its visible caption comes
      // from the Home3D resources.
      RibbonPageGroup simulationGroup = controlDefinitions.CreateRibbonPageGroup("Group-Simulation");
      simulationGroup.Text = Home3D.RibbonGroupSimulation;
      simulationGroup.Order = 9;

      // The simplification and enclosure buttons are always created and configured here. They are
      // added to the group only at the end, inside the sub-group, so they follow every simulation
      // button.
      string modelSimplificationCommandName = Names.Commands.ModelSimplificationCommand;
      RibbonControlButton modelSimplificationControl = controlDefinitions.CreateRibbonControlButton(modelSimplificationCommandName);
      modelSimplificationControl.Text = Home3D.RibbonControlModelSimplification;
      modelSimplificationControl.Icon = FreewayResource.ModelSimplification_16;
      modelSimplificationControl.RibbonControlSize = RibbonControlSize.Large;
      modelSimplificationControl.ResizeStyle = RibbonItemResizeStyles.RowFixed;
      modelSimplificationControl.ShowImage = true;
      modelSimplificationControl.ShowText = true;
      modelSimplificationControl.Orientation = RibbonControlButton.LayOutOrientation.Vertical;
      // The handler is looked up by the same name used to create the control, which ties the
      // button's clicks to that registered command; the cast needs the command to implement
      // IRibbonControlButtonHandler.
      modelSimplificationControl.Handler = (IRibbonControlButtonHandler)application.CommandManager.Commands[modelSimplificationCommandName];
      modelSimplificationControl.Image = FreewayResource.ModelSimplification_16.ToBitmap();

      // Set up like the simplification button (large, vertical, row-fixed), but no separate Image
      // bitmap is assigned to it here.
      string enclosureCommandName = Names.Commands.EnclosureCommand;
      RibbonControlButton enclosureControl = controlDefinitions.CreateRibbonControlButton(enclosureCommandName);
      enclosureControl.Text = Home3D.RibbonEnclosure;
      enclosureControl.Icon = FreewayResource.Enclosure;
      enclosureControl.RibbonControlSize = RibbonControlSize.Large;
      enclosureControl.Orientation = RibbonControlButton.LayOutOrientation.Vertical;
      enclosureControl.ResizeStyle = RibbonItemResizeStyles.RowFixed;
      enclosureControl.ShowImage = true;
      enclosureControl.ShowText = true;
      enclosureControl.Handler = (IRibbonControlButtonHandler)application.CommandManager.Commands[enclosureCommandName];

      // With showAll false, each simulation button below appears only when its own availability
      // flag is true. Setting it true would add all six buttons whatever the flags say.
      bool showAll = false;

      // Simulation using Algor
      if (simulateUsingAlgorExists || showAll)
      {
        // The control name, the handler lookup key and the command name are all this one constant,
        // so the three stay in step.
        var simulateUsingAlgorCommandName = Names.Commands.SimulateUsingAlgorCommand;
        var simulateUsingAlgorControl = controlDefinitions.CreateRibbonControlButton(simulateUsingAlgorCommandName);
        // The embedded newline marks where the two-line label breaks under the icon.
        simulateUsingAlgorControl.Text = "Simulation\nMechanical";
        simulateUsingAlgorControl.Icon = FreewayResource.Autodesk_Simulation_Mechanical_32X32;
        simulateUsingAlgorControl.ShowImage = true;
        simulateUsingAlgorControl.ShowText = true;
        simulateUsingAlgorControl.Image = FreewayResource.Autodesk_Simulation_Mechanical_16X16.ToBitmap();
        // Unlike the two fixed buttons, no size, orientation or resize style is set on the
        // simulation buttons, so they keep whatever defaults CreateRibbonControlButton gives them.
        simulateUsingAlgorControl.Handler = (IRibbonControlButtonHandler)application.CommandManager.Commands[simulateUsingAlgorCommandName];
        // Buttons are added in the order the blocks run: desktop, then web-service, for each of
        // the mechanical, Moldflow and CFD services.
        simulationGroup.Controls.Add(simulateUsingAlgorControl);
      }

      // Simulation using Algor Web Services
      if (simulateUsingAlgorWSExists || showAll)
      {
        var simulateUsingAlgorWSCommandName = Names.Commands.SimulateUsingAlgorWSCommand;
        var simulateUsingAlgorWSControl = controlDefinitions.CreateRibbonControlButton(simulateUsingAlgorWSCommandName);
        simulateUsingAlgorWSControl.Text = "Simulation\nMechanical 360";
        simulateUsingAlgorWSControl.Icon = FreewayResource.Autodesk_Simulation_Mechanical_32X32;
        simulateUsingAlgorWSControl.ShowImage = true;
        simulateUsingAlgorWSControl.ShowText = true;
        simulateUsingAlgorWSControl.Image = FreewayResource.Autodesk_Simulation_Mechanical_16X16.ToBitmap();
        simulateUsingAlgorWSControl.Handler = (IRibbonControlButtonHandler)application.CommandManager.Commands[simulateUsingAlgorWSCommandName];
        simulationGroup.Controls.Add(simulateUsingAlgorWSControl);
      }

      // Simulation using MoldFlow
      if (simulateUsingMoldflowExists || showAll)
      {
        var simulateUsingMoldflowCommandName = Names.Commands.SimulateUsingMoldflowCommand;
        var simulateUsingMoldflowControl = controlDefinitions.CreateRibbonControlButton(simulateUsingMoldflowCommandName);
        simulateUsingMoldflowControl.Text = "Simulation\nMoldflow Insight";
        simulateUsingMoldflowControl.Icon = FreewayResource.Moldflow_Simulate32;
        simulateUsingMoldflowControl.ShowImage = true;
        simulateUsingMoldflowControl.ShowText = true;
        simulateUsingMoldflowControl.Image = FreewayResource.Moldflow_Simulate16.ToBitmap();
        simulateUsingMoldflowControl.Handler = (IRibbonControlButtonHandler)application.CommandManager.Commands[simulateUsingMoldflowCommandName];
        simulationGroup.Controls.Add(simulateUsingMoldflowControl);
      }

      // Simulation using MoldFlow Web Services
      if (simulateUsingMoldflowWSExists || showAll)
      {
        // This web-service variant shares its icons with the desktop Moldflow button and differs
        // from it only in its label and its command.
        var simulateUsingMoldflowWSCommandName = Names.Commands.SimulateUsingMoldflowWSCommand;
        var simulateUsingMoldflowWSControl = controlDefinitions.CreateRibbonControlButton(simulateUsingMoldflowWSCommandName);
        simulateUsingMoldflowWSControl.Text = "Simulation Moldflow\nInsight 360";
        simulateUsingMoldflowWSControl.Icon = FreewayResource.Moldflow_Simulate32;
        simulateUsingMoldflowWSControl.ShowImage = true;
        simulateUsingMoldflowWSControl.ShowText = true;
        simulateUsingMoldflowWSControl.Image = FreewayResource.Moldflow_Simulate16.ToBitmap();
        simulateUsingMoldflowWSControl.Handler = (IRibbonControlButtonHandler)application.CommandManager.Commands[simulateUsingMoldflowWSCommandName];
        simulationGroup.Controls.Add(simulateUsingMoldflowWSControl);
      }

      // Simulation using CFD
      if (simulateUsingCFDExists || showAll)
      {
        // Both CFD buttons use the same 32x32 icon and 16x16 bitmap; only the label and the
        // command differ.
        var simulateUsingCFDCommandName = Names.Commands.SimulateUsingCFD;
        var simulateUsingCFDControl = controlDefinitions.CreateRibbonControlButton(simulateUsingCFDCommandName);
        simulateUsingCFDControl.Text = "Simulation\nCFD";
        simulateUsingCFDControl.Icon = FreewayResource.CFDSimulate_32x32;
        simulateUsingCFDControl.ShowImage = true;
        simulateUsingCFDControl.ShowText = true;
        simulateUsingCFDControl.Image = FreewayResource.CFDSimulate_16x16.ToBitmap();
        simulateUsingCFDControl.Handler = (IRibbonControlButtonHandler)application.CommandManager.Commands[simulateUsingCFDCommandName];
        simulationGroup.Controls.Add(simulateUsingCFDControl);
      }

      // Simulation using CFD Web Services
      if (simulateUsingCFDWSExists || showAll)
      {
        var simulateUsingCFDWSCommandName = Names.Commands.SimulateUsingCFDWS;
        var simulateUsingCFDWSControl = controlDefinitions.CreateRibbonControlButton(simulateUsingCFDWSCommandName);
        simulateUsingCFDWSControl.Text = "Simulation\nCFD 360";
        simulateUsingCFDWSControl.Icon = FreewayResource.CFDSimulate_32x32;
        simulateUsingCFDWSControl.ShowImage = true;
        simulateUsingCFDWSControl.ShowText = true;
        simulateUsingCFDWSControl.Image = FreewayResource.CFDSimulate_16x16.ToBitmap();
        simulateUsingCFDWSControl.Handler = (IRibbonControlButtonHandler)application.CommandManager.Commands[simulateUsingCFDWSCommandName];
        simulationGroup.Controls.Add(simulateUsingCFDWSControl);
      }


      // Pack simplification and enclosure into a pageSubGroup
      RibbonPageSubGroup pageSubGroup = controlDefinitions.CreateRibbonPageSubGroup(Guid.NewGuid().ToString());
      // The sub-group's name is a fresh GUID, so each call makes a new, uniquely named sub-group
      // rather than reusing one.
      pageSubGroup.Controls.Add(modelSimplificationControl);

      // The row break splits the sub-group into two rows, with simplification on the first and
      // enclosure on the second.
      RibbonControlRowBreak rowBreak = controlDefinitions.CreateRibbonControlRowBreak();
      pageSubGroup.Controls.Add(rowBreak);
      pageSubGroup.Controls.Add(enclosureControl );

      // The sub-group is added last, so the stacked pair always sits after any simulation buttons.
      // If no service is available, it is the group's only content.
      simulationGroup.Controls.Add(pageSubGroup);
      // The returned group is not yet attached to a page; the caller is responsible for inserting
      // it.
      return (simulationGroup);
    }
  }
}
