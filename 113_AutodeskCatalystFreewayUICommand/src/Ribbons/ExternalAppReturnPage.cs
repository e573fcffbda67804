/*
 * Builds the contextual ribbon page whose one group holds a button that returns to the external
 * host application. CreateExternalAppGroup reads the host name from the application, normalises
 * the Inventor spellings and picks the command that button runs. Create wraps that group in a
 * merged contextual page. The chosen command must already be registered in the application's
 * CommandManager.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;

using Autodesk.Catalyst.Components.Controls.Objects;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces;
using Autodesk.Catalyst.Components.Interfaces.ApplicationCommands;
using Autodesk.Catalyst.Components.Interfaces.Controls.Handlers;
using Autodesk.Catalyst.Components.Interfaces.Metafiles;
using Autodesk.Catalyst.Freeway.Properties;
using Autodesk.Catalyst.Freeway.UI.Commands.Properties;
using Names = Autodesk.Catalyst.Components.Interfaces.Names;

namespace Autodesk.Catalyst.Freeway.UI.Commands.Ribbons
{
    internal class ExternalAppReturnPage
    {
        internal static RibbonPageGroup CreateExternalAppGroup(ControlDefinitions controlDefinitions, Application application)
        {
            string externalAppName = "";
            // If the application is not the Freeway type, or its name is null, externalAppName
            // stays empty and the button falls back to the file-close command.
            Freeway.Components.Application.Objects.Application app = application as Freeway.Components.Application.Objects.Application;
            if (app != null) externalAppName = app.ExternalAppName ?? "";

            //Lets eliminate anything wrong with the names. hardcoded sucks  a bit     
            if (externalAppName.Equals("inventor", StringComparison.OrdinalIgnoreCase))
                externalAppName = "Inventor";

            // Normalising before the command check matters: "INVENTORLT" becomes "Inventor LT",
            // which the check below matches, giving group "Group-Inventor LT" and
            // CommandFileClose.
            if (externalAppName.Equals("inventorlt", StringComparison.OrdinalIgnoreCase))
                externalAppName = "Inventor LT";

            //Create the Group
            RibbonPageGroup ribbonPageGroup = controlDefinitions.CreateRibbonPageGroup("Group-" + externalAppName);
            ribbonPageGroup.Text = externalAppName;


            ribbonPageGroup.ResizeStyle = RibbonResizeStyles.WhenFull | RibbonResizeStyles.WhenUser;

            //Findout the Right Command for the external app
            string effCommand = "";
            // An empty name, AutoCAD, Inventor and Inventor LT close the file and hand control
            // back. Any other host name exits the application. For example, "Revit" maps to
            // CommandExit.
            if (string.IsNullOrEmpty(externalAppName) || externalAppName.Equals("autocad", StringComparison.OrdinalIgnoreCase ) || 
                externalAppName.Equals("inventor", StringComparison.OrdinalIgnoreCase) || externalAppName.Equals("Inventor LT", StringComparison.OrdinalIgnoreCase))
            {
                effCommand = Names.Commands.CommandFileClose;
            }
            else
            {
                effCommand = Names.Commands.CommandExit;
            }
            //Create the Contol
            RibbonControlButton ribbonControlButton = controlDefinitions.CreateRibbonControlButton(effCommand);
           
            //Make it look fancy
            StringBuilder rctrlLabel = new StringBuilder();
            rctrlLabel.AppendFormat(Home3D.RibbonControlExternalAppReturn, externalAppName);

            ribbonControlButton.Text = rctrlLabel.ToString();
            ribbonControlButton.Icon = FreewayResource.Inventor_Return32;


            //Attach the Command.
            Dictionary<string, Command> commands = application.CommandManager.Commands;
            // The dictionary lookup throws if effCommand is not registered. The cast throws if the
            // command does not implement IRibbonControlButtonHandler.
            ribbonControlButton.Handler = (IRibbonControlButtonHandler)commands[effCommand];

            ribbonControlButton.Image = FreewayResource.Inventor_Return16;
          
            ribbonPageGroup.Controls.Add(ribbonControlButton);

            return ribbonPageGroup;
        }

        internal static RibbonPage Create(ControlContext context, Application application)
        {
          
            ControlDefinitions controlDefinitions = context.ControlDefinitions;

            RibbonPage ribbonPage = controlDefinitions.CreateRibbonPage("Catalyst-Page-Inventor-Solid-Edit");
            ribbonPage.Text = Autodesk.Catalyst.Freeway.UI.Commands.Properties.Home3D.RibbonControlExternalAppReturn;
            // Three above the Model Home page's Order of 0x10000.
            ribbonPage.Order = 0x10000 + 3;

            // Contextual and merged, so the page joins the tab set of the current context instead
            // of standing alone.
            ribbonPage.IsContextualPage = true;
            ribbonPage.IsMergedContextualPage = true;
            ribbonPage.Visible = true;

            //Note : Add Groups...
            ribbonPage.Groups.Add(CreateExternalAppGroup(controlDefinitions, application));

            return ribbonPage;
        }
    }
}
