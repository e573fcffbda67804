using System;
using System.Reflection;

using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Freeway.UI.CommandFramework;
using Autodesk.Catalyst.UI.Common.CommandFramework;

namespace Autodesk.Catalyst.Freeway.UI.Controls.SheetDocSelector.Plugin
{
    /// <summary>
    /// This is the plugin class for the Sheet Doc Selector.
    /// </summary>
    /// <seealso cref="Autodesk.Catalyst.Components.Interfaces.Framework.IPlugIn" />
    /// <!-- Auto generated xml-comment : Whenever a method signature changes please ensure all xml comments are updated correctly. Append any temporary exclusions to GlobalSuppressions.cs.-->
    public class PlugIn : IPlugIn
    {
        #region Variables
      
        /// <summary>
        /// Member variable for catalyst application.
        /// </summary>
        private static Catalyst.Components.Framework.Objects.Application mApplication = null;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="PlugIn" /> class.
        /// </summary>
        public PlugIn()
        {
        }

        #region Properties

        /// <summary>
        /// Gets the application.
        /// </summary>
        /// <!-- Auto generated xml-comment : Whenever a method signature changes please ensure all xml comments are updated correctly. Append any temporary exclusions to GlobalSuppressions.cs.-->
        public static Catalyst.Components.Framework.Objects.Application Application
        {
            // Null until OnActivate has run, and stays null if the host application is not the
            // framework Application type, because the cast there uses "as".
            get { return mApplication; }
        }

        #endregion

        #region IPlugIn

        /// <summary>
        /// Gets the unique identifier for the plugin.
        /// </summary>
        /// <!-- Auto generated xml-comment : Whenever a method signature changes please ensure all xml comments are updated correctly. Append any temporary exclusions to GlobalSuppressions.cs.-->
        string IPlugIn.UniqueIdentifier
        {
            get
            {
                // The identifier is the assembly name, so renaming the assembly changes the
                // identity the host sees for this plugin.
                return Globals.UniqueIdentifier;
            }
        }

        /// <summary>
        /// Gets the flags for the plugin.
        /// </summary>
        /// <!-- Auto generated xml-comment : Whenever a method signature changes please ensure all xml comments are updated correctly. Append any temporary exclusions to GlobalSuppressions.cs.-->
        PlugInFlags IPlugIn.Flags
        {
            get
            {
                // The plugin is hidden from the admin UI; it creates no commands or UI of its own
                // and only supplies the static application reference.
                return PlugInFlags.HideFromAdminUI;
            }
        }

        /// <summary>
        /// Called when the plugin is loaded.
        /// </summary>
        /// <param name="application">The application.</param>
        /// <!-- Auto generated xml-comment : Whenever a method signature changes please ensure all xml comments are updated correctly. Append any temporary exclusions to GlobalSuppressions.cs.-->
        void IPlugIn.OnActivate(IApplication application)
        {
            // Stored in a static field, so every instance of this plugin shares the last
            // application passed in. A host object of another type stores null without any error.
            mApplication = application as Catalyst.Components.Framework.Objects.Application;
        }

        /// <summary>
        /// Called when the plugin is unloaded.
        /// </summary>
        /// <!-- Auto generated xml-comment : Whenever a method signature changes please ensure all xml comments are updated correctly. Append any temporary exclusions to GlobalSuppressions.cs.-->
        void IPlugIn.OnDeactivate()
        {
        }

        /// <summary>
        /// Called before the plugin is first loaded to create any commands.
        /// </summary>
        /// <!-- Auto generated xml-comment : Whenever a method signature changes please ensure all xml comments are updated correctly. Append any temporary exclusions to GlobalSuppressions.cs.-->
        void IPlugIn.OnCreateCommands()
        {
        }

        /// <summary>
        /// Called when the plugin is about to be unloaded (deactivated) to release any commands.
        /// </summary>
        /// <!-- Auto generated xml-comment : Whenever a method signature changes please ensure all xml comments are updated correctly. Append any temporary exclusions to GlobalSuppressions.cs.-->
        void IPlugIn.OnDestroyCommands()
        {
        }

        /// <summary>
        /// Called before the plugin is first loaded to create any user interface elements.
        /// </summary>
        /// <!-- Auto generated xml-comment : Whenever a method signature changes please ensure all xml comments are updated correctly. Append any temporary exclusions to GlobalSuppressions.cs.-->
        void IPlugIn.OnCreateUI()
        {
        }

        /// <summary>
        /// Called when the plugin is about to be unloaded (deactivated) to release any user interface elements.
        /// </summary>
        /// <!-- Auto generated xml-comment : Whenever a method signature changes please ensure all xml comments are updated correctly. Append any temporary exclusions to GlobalSuppressions.cs.-->
        void IPlugIn.OnDestroyUI()
        {
        }

        /// <summary>
        /// Gets the registered type factories for this plugin.
        /// </summary>
        /// <!-- Auto generated xml-comment : Whenever a method signature changes please ensure all xml comments are updated correctly. Append any temporary exclusions to GlobalSuppressions.cs.-->
        Catalyst.Components.Interfaces.Types.RegisteredTypeFactories IPlugIn.RegisteredTypeFactories
        {
            get
            {
                // Returns null because this plugin registers no type factories; the nested Globals
                // classes are empty.
                return null;
            }
        }

        /// <summary>
        /// Called when properties user interface data is being constructed.
        /// </summary>
        /// <param name="propUI">Property user interface.</param>
        /// <!-- Auto generated xml-comment : Whenever a method signature changes please ensure all xml comments are updated correctly. Append any temporary exclusions to GlobalSuppressions.cs.-->
        void IPlugIn.OnCreatePropertiesUI(IPropertyUI propUI)
        {
        }

        /// <summary>
        /// Gets the settings.
        /// </summary>
        /// <!-- Auto generated xml-comment : Whenever a method signature changes please ensure all xml comments are updated correctly. Append any temporary exclusions to GlobalSuppressions.cs.-->
        IFrameworkSettings IPlugIn.Settings
        {
            get
            {
                // Returns null because the plugin has no settings.
                return null;
            }
        }

        #endregion
    }

    /// <summary>
    /// Global settings.
    /// </summary>
    /// <!-- Auto generated xml-comment : Whenever a method signature changes please ensure all xml comments are updated correctly. Append any temporary exclusions to GlobalSuppressions.cs.-->
    public class Globals
    {
        /// <summary>
        /// The unique identifier.
        /// </summary>
        public static readonly string UniqueIdentifier = Assembly.GetExecutingAssembly().GetName().Name;

        /// <summary>
        /// Registered Type Factories
        /// </summary>
        /// <!-- Auto generated xml-comment : Whenever a method signature changes please ensure all xml comments are updated correctly. Append any temporary exclusions to GlobalSuppressions.cs.-->
        public class RegisteredTypeFactories
        {
        }
        /// <summary>
        /// Registered Types
        /// </summary>
        /// <!-- Auto generated xml-comment : Whenever a method signature changes please ensure all xml comments are updated correctly. Append any temporary exclusions to GlobalSuppressions.cs.-->
        public class RegisteredTypes
        {
        }
        /// <summary>
        /// Registered Type Versions
        /// </summary>
        /// <!-- Auto generated xml-comment : Whenever a method signature changes please ensure all xml comments are updated correctly. Append any temporary exclusions to GlobalSuppressions.cs.-->
        public class RegisteredTypeVersions
        {
        }
    }
}
