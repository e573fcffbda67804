using System;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Interfaces.Attributes;
using Autodesk.Catalyst.Components.Framework.PlugIn;
using Autodesk.Catalyst.Components.Interfaces.Types;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.Common;
using Autodesk.Catalyst.Freeway.UI.BrowserCommands.Properties;
using Autodesk.Catalyst.Utils;

namespace Autodesk.Catalyst.Freeway.UI.BrowserCommands
{
    /// <summary>
    /// Plug-in that registers the browser commands with the application's command manager.
    /// </summary>
    public class BrowserCommandsPlugIn : IPlugIn
    {
        #region Constructors


        /// <summary>
        /// Initializes a new instance of the <see cref="BrowserCommandsPlugIn" /> class.
        /// </summary>

        public BrowserCommandsPlugIn()
        {
        }

        #endregion

        #region Fields

        private Application mApplication;

        #endregion

        #region IPlugIn Members

        /// <summary>
        /// This methods gets the UniqueIdentifier.
        /// </summary>

        [PropertyGroup("General"), PropertyName("UniqueIdentifier"), PropertyDescription("UniqueIdentifier")]
        string IPlugIn.UniqueIdentifier
        {
            get { return "BrowserCommandsPlugIn"; }
        }


        /// <summary>
        /// This methods gets the flags.
        /// </summary>

        [Type(typeof(PlugInFlags))]
        PlugInFlags IPlugIn.Flags
        {
            // A shared plug-in, as the framework defines it.
            get { return PlugInFlags.SharedPlugIn; }
        }

        
        /// <summary>
        /// This methods if called when the PlugIn get activated.
        /// </summary>
        /// <param name="application">The application.</param>

        void IPlugIn.OnActivate(Autodesk.Catalyst.Components.Interfaces.Framework.IApplication application)
        {
            // Other types of application are stored as null, and OnCreateCommands would then
            // throw.
            this.mApplication = application as Application;
        }


        /// <summary>
        /// This methods if called when the PlugIn get deactivated.
        /// </summary>

        void IPlugIn.OnDeactivate()
        {
        }


        /// <summary>
        /// This methods get when the commands should be created.
        /// </summary>

        void IPlugIn.OnCreateCommands()
        {
            // This needs OnActivate to have run first, since mApplication is set there.
            Commands commands = this.mApplication.CommandManager.Commands;

            // Each command reads the application in its constructor, and ViewBrowserCommand reads
            // the view settings there, so those must exist before this call.
            commands.Add(new ViewBrowserCommand(this.mApplication));
            commands.Add(new NewFavoriteFolderCommand(this.mApplication));
            commands.Add(new RemoveFromFavoritesCommand(this.mApplication));
            commands.Add(new MoveToGroupCommand(this.mApplication));
        }


        /// <summary>
        /// This methods if called when the commands should be destroyed.
        /// </summary>

        void IPlugIn.OnDestroyCommands()
        {
        }

        /// <summary>
        /// This methods is get when the commands should be created.
        /// </summary>

        void IPlugIn.OnCreateUI()
        {
        }

        /// <summary>
        /// This methods is get when the commands should be destroyed.
        /// </summary>

        void IPlugIn.OnDestroyUI()
        {
        }

        /// <summary>
        /// This methods gets the registered type factories.
        /// </summary>

        [DonotExpose]
        RegisteredTypeFactories IPlugIn.RegisteredTypeFactories
        {
            get
            {
                // The plug-in registers no type factories.
                return null;
            }
        }




        /// <summary>
        /// This methods if called when the properties should be created.
        /// </summary>
        /// <param name="propUI">The prop UI.</param>

        void IPlugIn.OnCreatePropertiesUI(IPropertyUI propUI)
        {
        }

        /// <summary>
        /// Gets all PlugIn settings
        /// </summary>

        [DonotExpose]
        IFrameworkSettings IPlugIn.Settings
        {
            get
            {
                // The plug-in has no settings of its own.
                return null;
            }
        }


        #endregion
    }
}
