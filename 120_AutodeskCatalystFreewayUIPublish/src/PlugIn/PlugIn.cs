/*
 * Serves as the plug-in entry point for the publish commands. OnActivate stores the host
 * application in a static field, and OnCreateCommands registers one PublishImageCommand with the
 * command manager. OnCreateUI then adds a menu item under the host's publish menu whose handler is
 * that registered command, so it depends on the first two having run. Globals derives every
 * identifier from the executing assembly's name, which ties the command's UniqueIdentifier to the
 * key used to look it up.
 */
using System;

using Autodesk.Catalyst.Components.Interfaces.Commands;
using Autodesk.Catalyst.Components.Interfaces.Controls;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Interfaces.Types;
using Autodesk.Catalyst.Components.Controls.Objects;
using Autodesk.Catalyst.Components.Framework.Objects;

using ACFrameworkObjects = Autodesk.Catalyst.Components.Framework.Objects;
using ACPlugInsFreewayObjects = Autodesk.Catalyst.Freeway.PlugIns.Objects;
using UIPublishCommandsProperties = Autodesk.Catalyst.Freeway.UI.PublishCommands.Properties;
using UIPublishCommands = Autodesk.Catalyst.Freeway.UI.PublishCommands.Commands;

namespace Autodesk.Catalyst.Freeway.UI.PublishCommands.PlugIn
{
    class PlugIn : IPlugIn
    {
        #region Static Fields
        /// <summary>
        /// Exposes the application captured in OnActivate. It is null before activation, or if the
        /// host object is not a framework Application.
        /// </summary>
        public static Autodesk.Catalyst.Components.Framework.Objects.Application Application
        {
            get { return mApplication; }
        }

        private static ACFrameworkObjects.Application mApplication = null;
        private static Autodesk.Catalyst.Components.Controls.Objects.ControlContext mControlContext = null;

        #endregion

        #region Constructors

        #endregion

        #region IPlugIn
        #region IPlugIn/Public Properties
        public string UniqueIdentifier
        {
            get { return Globals.UniqueIdentifier; }
        }

        public PlugInFlags Flags
        {
            get { return PlugInFlags.DefaultGroup; }
        }
        #endregion

        #region IPlugIn/Public Methods
        public void OnActivate(IApplication application)
        {
            // Stored statically so that the Application property and the later creation callbacks
            // can reach it.
            mApplication = application as ACFrameworkObjects.Application;
        }

        public void OnDeactivate()
        {
        }
        #endregion


        #region IPlugInCommands/Public Methods
        public void OnCreateCommands()
        {
            // Needs OnActivate to have run first, since it reaches the command manager through
            // mApplication.
            ACFrameworkObjects.Commands commands = mApplication.CommandManager.Commands;

            //Create command list,add it to command manager and argument provider
            commands.Add(new UIPublishCommands.PublishImageCommand(mApplication));
        }

        public void OnDestroyCommands()
        {
        }
        #endregion

        #region IPlugInUI/Public Methods
        public void OnCreateUI()
        {
            // The control context is created under the plug-in's identifier and owns the menu item
            // definition created below.
            mControlContext = mApplication.ControlManager.ControlContexts.Create(Globals.UniqueIdentifier);
            //Publish Command Items
            var applicationMenuPublish = mApplication.ApplicationMenu.GetApplicationMenuItemById("ApplicationMenu-Publish") as ApplicationMenuItem;
            // Nothing is added when the host has no menu item with the publish id, or when that
            // item is not an ApplicationMenuItem.
            if (applicationMenuPublish != null)
            {
                var commands = mApplication.CommandManager.Commands;

                //Image
                //*******
                var applicationMenuItemPublishImage = mControlContext.ControlDefinitions.CreateApplicationMenuItem(Globals.AppMenuItemPublishImage);

                applicationMenuItemPublishImage.Text = UIPublishCommandsProperties.Resources.appMenuItemPublishImage;
                applicationMenuItemPublishImage.Description = UIPublishCommandsProperties.Resources.appMenuItemPublishImageDesc;
                applicationMenuItemPublishImage.Icon = UIPublishCommandsProperties.Resources.PublishImage;
                var publishImageProviderName = Globals.PublishImageCommand;
                // The command is looked up by the same Globals.PublishImageCommand string that
                // PublishImageCommand.UniqueIdentifier returns, so OnCreateCommands must already
                // have added it.
                applicationMenuItemPublishImage.Handler = mApplication.CommandManager.Commands[publishImageProviderName];

                applicationMenuPublish.Items.Add(applicationMenuItemPublishImage);
            }
        }

        public void OnDestroyUI()
        {
        }
        #endregion

        #region IPlugInFactory/Public Properties
        /// <summary>
        /// No type factories are provided, and Settings likewise returns null.
        /// </summary>
        public RegisteredTypeFactories RegisteredTypeFactories { get { return null; } }
        #endregion

        #region IPlugInUIProperties/Public Methods
        public void OnCreatePropertiesUI(IPropertyUI propUI)
        {
        }
        #endregion
        #endregion

        #region IPlugInFragment
        public IFrameworkSettings Settings { get { return null; } }
        #endregion
    }

    public class Globals

    {
        #region Static Fields
        /// <summary>
        /// For an assembly named Asm, the fields below read Asm.PublishCommand, Asm.ImagePublisher,
        /// Asm.PublishImageCommand and Asm.AppMenuItemPublishImage.
        /// </summary>
        public static readonly string UniqueIdentifier = System.Reflection.Assembly.GetExecutingAssembly().GetName().Name;

        public static readonly string PublishCommand = (UniqueIdentifier + ".PublishCommand");

        public static readonly string ImagePublisher = (UniqueIdentifier + ".ImagePublisher");

        public static readonly string PublishImageCommand = (UniqueIdentifier + ".PublishImageCommand");

        public static readonly string AppMenuItemPublishImage = (UniqueIdentifier + ".AppMenuItemPublishImage");

        public class RegisteredTypeFactories
        {
        }

        public class RegisteredTypes
        {
        }

        public class RegisteredTypeVersions
        {
        }

        #endregion
    }
}
