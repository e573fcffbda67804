/*
 * Connects the environments library to the host application's plug-in lifecycle. Activation stores
 * the host in a static field and forces the Environments singleton to load the library, and
 * deactivation clears that field. The UI, command and property hooks do nothing.
 */
namespace Autodesk.Catalyst.Components.Environments
{
    using System;
    using System.Reflection;

    using Autodesk.Catalyst.Components.Core.Math;
    using Autodesk.Catalyst.Components.Display;
    using Autodesk.Catalyst.Components.Display.Common;
    using Autodesk.Catalyst.Components.Framework;
    using static Autodesk.Catalyst.Components.Framework.Objects.Application;
    using Autodesk.Catalyst.Components.Interfaces.Framework;
    using Autodesk.Catalyst.Components.Interfaces.Names.Settings;
    using Autodesk.Catalyst.Components.Interfaces.Storage;
    using Autodesk.Catalyst.Components.Interfaces.Types;

    using Environment = Autodesk.Catalyst.Components.Environments.Environment;

    internal class PlugIn : IPlugIn, IDisposable
    {
        private static string _UniqueIdentifier = null;

        #region IPlugIn Members

        /// <summary>
        /// The executing assembly's name, computed on first access and cached in a static field.
        /// </summary>
        public virtual string UniqueIdentifier
        {
            get
            {
                if (null == PlugIn._UniqueIdentifier)
                {
                    PlugIn._UniqueIdentifier =
                        System.Reflection.Assembly.GetExecutingAssembly().GetName().Name;
                }

                return PlugIn._UniqueIdentifier;
            }
        }

        public virtual PlugInFlags Flags
        {
            get
            {
                return PlugInFlags.HostsRegisteredTypes;
            }
        }

        /// <summary>
        /// Returns a new, empty factory set on every call.
        /// </summary>
        public virtual RegisteredTypeFactories RegisteredTypeFactories
        {
            get
            {
                return new RegisteredTypeFactories();
            }
        }

        public virtual IFrameworkSettings Settings
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Reading Instance loads the whole library on first activation. GetByIndex(0) then throws
        /// ArgumentOutOfRangeException if the index lists no environments.
        /// </summary>
        public virtual void OnActivate(IApplication app)
        {
            gApplication = app;
            Environments e = Environments.Instance;

            e.GetByIndex(0);
        }

        public virtual void OnDeactivate()
        {
            gApplication = null;
        }

        public virtual void OnCreateUI()
        {
        }

        public virtual void OnDestroyUI()
        {
        }

        public virtual void OnCreateCommands()
        {
        }

        public virtual void OnDestroyCommands()
        {
        }

        public virtual void OnCreatePropertiesUI(IPropertyUI propUI)
        {
        }
        #endregion

        protected virtual void Dispose(bool disposing)
        {
        }

        public static IApplication gApplication = null;

        public TestForm mTestForm;

        public PlugIn()
        {
            this.mTestForm = null;
        }

        private void bon()
        {
        }

        #region IDisposable Members

        /// <summary>
        /// Calls Dispose(true), which does nothing, then suppresses finalization.
        /// </summary>
        public void Dispose()
        {
            this.Dispose (true);

            System.GC.SuppressFinalize (this);
        }

        #endregion
    }
}
