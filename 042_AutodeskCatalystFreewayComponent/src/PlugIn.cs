/*
 * Connects the slicer component to the host framework. PlugIn reports the ElementPart flag and the
 * assembly-name identifier from Globals, and on activation keeps the host application in a static
 * field. Other classes read that field through the static Application property. The plug-in
 * registers exactly one factory, the shared Factory.Instance. That factory starts with an empty
 * type list, identifies itself with the GUID from Globals, and returns null from Create. The
 * command, UI and property-UI hooks have empty bodies, and Settings reports null.
 */
using System;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Display.Attributes;
using Autodesk.Catalyst.Components.Display.Common;
using Autodesk.Catalyst.Components.Display.Geometry;
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Framework.State;
using Autodesk.Catalyst.Components.Framework.State.Edit;
using Autodesk.Catalyst.Components.Framework.UI;
using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Interfaces.Input;
using Autodesk.Catalyst.Components.Interfaces.State.Edit;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Types;
using Autodesk.Catalyst.Types;
using Autodesk.Catalyst.Freeway.Components.ComponentUtility;
using Autodesk.Catalyst.Freeway.Services;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Components.Interfaces.State;
using Autodesk.Catalyst.Freeway.PlugIns.Common.Input.PartInput;
using Autodesk.Catalyst.Freeway.PlugIns.Graphics;
using Autodesk.Catalyst.Components.Interfaces.State.Display;
using Autodesk.Catalyst.Components.Model;
using Autodesk.Catalyst.Components.Display;
using Autodesk.Catalyst.Freeway.Properties;
using Autodesk.Catalyst.Components.Adorners.Adorners;


namespace Autodesk.Catalyst.Freeway.Components.Slicer
{
    public class PlugIn : IPlugIn
    {
        /// <summary>
        /// Static, so every caller sees the application from the most recent OnActivate. It is null
        /// before activation and also when the host passes an IApplication that is not the
        /// Framework Application class.
        /// </summary>
        public static Autodesk.Catalyst.Components.Framework.Objects.Application Application
        {
            get
            {
                return mApplication;
            }
        }

        /// <summary>
        /// Comes from the executing assembly's name, so renaming the assembly changes this
        /// identifier.
        /// </summary>
        string IPlugIn.UniqueIdentifier
        {
            get
            {
                return Globals.UniqueIdentifier;
            }
        }

        PlugInFlags IPlugIn.Flags
        {
            get
            {
                return PlugInFlags.ElementPart;
            }
        }

        void IPlugIn.OnActivate(IApplication application)
        {
            // The 'as' cast stores null for any other IApplication implementation, and each
            // activation overwrites the value seen through the static Application property.
            mApplication = application as Autodesk.Catalyst.Components.Framework.Objects.Application;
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

        RegisteredTypeFactories IPlugIn.RegisteredTypeFactories
        {
            get
            {
                RegisteredTypeFactories registeredTypeFactories = new RegisteredTypeFactories();
                // Each read builds a new collection, but every collection holds the same static
                // Factory.Instance.
                registeredTypeFactories.Add(Factory.Instance);

                return registeredTypeFactories;
            }
        }

        void IPlugIn.OnCreatePropertiesUI(IPropertyUI propUI)
        {
        }

        IFrameworkSettings IPlugIn.Settings
        {
            get
            {
                // Reports no framework settings to the host.
                return null;
            }
        }

        private static Autodesk.Catalyst.Components.Framework.Objects.Application mApplication;
    }
    public class Factory : RegisteredTypeFactory
    {
        /// <summary>
        /// Created empty in the constructor; nothing in this class adds to it, so the factory
        /// offers no registered types.
        /// </summary>
        private Autodesk.Catalyst.Components.Interfaces.Types.RegisteredTypes mRegisteredTypes;

        public Factory()
        {
            mRegisteredTypes = new Autodesk.Catalyst.Components.Interfaces.Types.RegisteredTypes();
        }

        public override Guid UniqueIdentifier
        {
            get { return Globals.RegisteredTypeFactories.Default; }
        }

        public override Autodesk.Catalyst.Components.Interfaces.Types.RegisteredTypes RegisteredTypes
        {
            get { return mRegisteredTypes; }
        }

        /// <summary>
        /// Returns null for whatever type or activation context is requested.
        /// </summary>
        public override object Create(Autodesk.Catalyst.Components.Interfaces.Types.RegisteredType registeredType,
            IRegisteredTypeActivationContext context)
        {
            return null;
        }
        /// <summary>
        /// Single shared instance, created when the Factory type is first used and handed to the
        /// host by PlugIn.RegisteredTypeFactories.
        /// </summary>
        public static Factory Instance = new Factory();
    }
}
