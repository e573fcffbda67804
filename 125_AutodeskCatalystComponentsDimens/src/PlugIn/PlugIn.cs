/*
 * Connects the dimensions component to the host framework. Activation records the application and
 * maps the dimension settings key to this plug-in's identifier. The registered type factories
 * expose the single shared Factory, and the Settings property loads user settings lazily.
 * Deactivation writes the settings back only if Settings was read at least once, since that getter
 * is the only place mSettings is created.
 */
using System;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Dimensions.Graphics;
using Autodesk.Catalyst.Components.Dimensions.Objects;
using Autodesk.Catalyst.Components.Dimensions.PlugIn;
using Autodesk.Catalyst.Components.Dimensions.Settings;
using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Types;

namespace Autodesk.Catalyst.Components.Dimensions.PlugIn
{
    public class PlugIn : IPlugIn
    {
        /// <summary>
        /// Null when the host application is not the concrete Application type, because the
        /// assignment uses the as cast.
        /// </summary>
        private Application mApplication;
        /// <summary>
        /// Created on the first read of Settings and saved back in OnDeactivate.
        /// </summary>
        private DimensionSettings mSettings;

        public PlugIn()
        { }

        #region IPlugIn Members

        string Autodesk.Catalyst.Components.Interfaces.Framework.IPlugIn.UniqueIdentifier
        {
            get { return Globals.UniqueIdentifier; }
        }

        PlugInFlags Autodesk.Catalyst.Components.Interfaces.Framework.IPlugIn.Flags
        {
            get { return PlugInFlags.NONE; }
        }

        void Autodesk.Catalyst.Components.Interfaces.Framework.IPlugIn.OnActivate( IApplication application )
        {
            mApplication = application as Application;

            // The key is mapped through the interface argument, so this still runs when
            // mApplication ends up null.
            application.Settings.Map( Globals.DimensionSettings, ( (IPlugIn)this ).UniqueIdentifier );
        }

        void Autodesk.Catalyst.Components.Interfaces.Framework.IPlugIn.OnDeactivate()
        {
            if ( null != mSettings )
            {
                // Written under the same key that the Settings getter deserializes from.
                Autodesk.Catalyst.Components.Core.Utility.Settings.SerializeUserSettings<DimensionSettings>( Globals.DimensionSettings, mSettings );
            }
        }

        void Autodesk.Catalyst.Components.Interfaces.Framework.IPlugIn.OnCreateCommands()
        {
        }

        void Autodesk.Catalyst.Components.Interfaces.Framework.IPlugIn.OnDestroyCommands()
        {
        }

        void Autodesk.Catalyst.Components.Interfaces.Framework.IPlugIn.OnCreateUI()
        {
        }

        void Autodesk.Catalyst.Components.Interfaces.Framework.IPlugIn.OnDestroyUI()
        {
        }

        RegisteredTypeFactories Autodesk.Catalyst.Components.Interfaces.Framework.IPlugIn.RegisteredTypeFactories
        {
            get 
            {
                // A new collection is built on every read, holding only Factory.Instance.
                RegisteredTypeFactories factories = new RegisteredTypeFactories();
                factories.Add( Factory.Instance );
                return factories;
            }
        }

        void Autodesk.Catalyst.Components.Interfaces.Framework.IPlugIn.OnCreatePropertiesUI( IPropertyUI propUI )
        {
        }

        IFrameworkSettings Autodesk.Catalyst.Components.Interfaces.Framework.IPlugIn.Settings
        {
            get
            {
                if ( null == mSettings )
                {
                    try
                    {
                        // Any exception from deserialization is swallowed, and the defaults of a
                        // new DimensionSettings are used instead.
                        mSettings = Autodesk.Catalyst.Components.Core.Utility.Settings.DeserializeUserSettings<DimensionSettings>(Globals.DimensionSettings);
                    }
                    catch (Exception)
                    {
                        if ( null == mSettings )
                        {
                            mSettings = new DimensionSettings();
                        }
                    }                    
                }

                // Covers deserialization that returns null without throwing, so this getter never
                // returns null.
                if ( null == mSettings )
                {
                    mSettings = new DimensionSettings();
                }

                return mSettings;
            }
        }

        #endregion
    }
}
