/*
 * Registers this assembly with the host as a plug-in that only identifies itself: the plug-in
 * reports the identifier held by Globals, keeps the application handed to it on activation, and
 * adds no commands, UI, type factories or settings. Globals computes the identifier once from the
 * executing assembly's simple name; its nested classes have no members.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Interfaces.Types;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.Translators.STEP;

namespace Autodesk.Catalyst.Freeway.Translators.STEP.Plugin
{
    public class PlugIn : IPlugIn
    {
        /// <summary>
        /// Set only in OnActivate; no other member shown here reads it.
        /// </summary>
        private Autodesk.Catalyst.Components.Framework.Objects.Application mApplication;

        public PlugIn()
        {
            // must define default constructor for dynamic creation
        }

        string IPlugIn.UniqueIdentifier
        {
            get
            {
                // Both the plug-in and any other reader of Globals get this same string, computed
                // once when Globals is first initialized.
                return (Globals.UniqueIdentifier);
            }
        }

        PlugInFlags IPlugIn.Flags
        {
            get
            {
                return (PlugInFlags.None);
            }
        }

        void IPlugIn.OnActivate(IApplication application)
        {
            // A direct cast, so an application object of any other type throws
            // InvalidCastException here rather than leaving the field null.
            mApplication = (Autodesk.Catalyst.Components.Framework.Objects.Application)application;
        }

        void IPlugIn.OnDeactivate()
        {

        }

        void IPlugIn.OnCreateCommands()
        {

        }

        void IPlugIn.OnDestroyCommands()
        {

        }

        void IPlugIn.OnCreateUI()
        {

        }

        void IPlugIn.OnDestroyUI()
        {

        }

        Autodesk.Catalyst.Components.Interfaces.Types.RegisteredTypeFactories IPlugIn.RegisteredTypeFactories
        {
            get
            {
                // Null tells the host this plug-in registers no type factories.
                return(null);
            }
        }
        void IPlugIn.OnCreatePropertiesUI(IPropertyUI propUI)
        {
        }
        Autodesk.Catalyst.Components.Interfaces.Framework.IFrameworkSettings IPlugIn.Settings
        {
            get
            {
                return (null);
            }
        }
    }
	
    public class Globals
    {
        /// <summary>
        /// Static readonly, so the name is read from assembly metadata once per application domain.
        /// </summary>
        public static readonly string UniqueIdentifier = Assembly.GetExecutingAssembly().GetName().Name;

        public class RegisteredTypeFactories
        {


        }

        public class RegisteredTypes
        {


        }

        public class RegisteredTypeVersions
        {


        }
    }
}
