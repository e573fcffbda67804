/*
 * Hooks the glyph feature into the host's plug-in lifecycle: activation builds one object glyph
 * manager from the host application, and the UI create and destroy callbacks make and dispose that
 * manager's controls. The manager sits in a static field behind a static property, so other code
 * reaches it without a plug-in instance. OnActivate must run before OnCreateUI or OnDestroyUI,
 * because both dereference the manager.
 */
using System;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Interfaces.Types;
using Autodesk.Catalyst.Freeway.UI.Controls.Glyph.Manager;

namespace Autodesk.Catalyst.Freeway.UI.Controls.Glyph.Plugin
{
    public class FreewayGlyphPlugIn : IPlugIn
    {
        #region Fields

        private Application mApplication;
        /// <summary>
        /// Static, so a later activation replaces the manager seen by every caller.
        /// </summary>
        private static FreewayObjectGlyphManager mMgr;

        #endregion

        #region Constructor

        public FreewayGlyphPlugIn()
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Returns null until OnActivate has run.
        /// </summary>
        public static FreewayObjectGlyphManager ObjectGlyphManager
        {
            get
            {
                return mMgr;
            }
        }

        #endregion

        #region IPlugIn Members

        string IPlugIn.UniqueIdentifier
        {
            get
            {
                // The executing assembly's simple name, read once by Globals.
                return Globals.UniqueIdentifier;
            }
        }

        PlugInFlags IPlugIn.Flags
        {
            get
            {
                return PlugInFlags.CreateUI;
            }
        }

        void IPlugIn.OnActivate(IApplication application)
        {
            // The 'as' cast yields null when the host object is not an Application, and that null
            // is what the manager receives.
            mApplication = application as Application;
            mMgr = new FreewayObjectGlyphManager(mApplication);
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
            mMgr.CreateControls();
        }

        void IPlugIn.OnDestroyUI()
        {
            mMgr.DisposeControls();
        }

        RegisteredTypeFactories IPlugIn.RegisteredTypeFactories
        {
            get
            {
                return null;
            }
        }

        void IPlugIn.OnCreatePropertiesUI(IPropertyUI propUI)
        {
        }

        IFrameworkSettings IPlugIn.Settings
        {
            get
            {
                return null;
            }
        }

        #endregion
    }
}
