/*
 * Plugs the select-other feature into the host framework as an auto-loaded plug-in. Activation
 * builds one SelectOtherManager and parks it in a static field, which SelectOtherMgr exposes to
 * the rest of the program. UI teardown asks that manager to destroy its controls. The other
 * lifecycle hooks do nothing, and the plug-in registers no type factories or settings.
 */
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Interfaces.Types;
using Autodesk.Catalyst.Freeway.UI.Controls.SelectOther.Manager;

namespace Autodesk.Catalyst.Freeway.UI.Controls.SelectOther.Plugin
{
    public class SelectOtherPlugIn : IPlugIn
    {
        private Application mApplication;
        /// <summary>
        /// Static, so every caller shares the manager from the latest OnActivate; it stays null
        /// until then.
        /// </summary>
        private static SelectOtherManager mMgr;

        #region Ctor
        public SelectOtherPlugIn()
        {
        }
        #endregion

        #region Implementation of Autodesk.Catalyst.Components.Interfaces.Framework.IPlugIn
        string IPlugIn.UniqueIdentifier { get { return Globals.UniqueIdentifier; } }
        PlugInFlags IPlugIn.Flags { get { return PlugInFlags.AutoLoad; } }
        void IPlugIn.OnActivate(IApplication application)
        {
            mApplication = application as Application;
            mMgr = new SelectOtherManager(mApplication);
        }
        public static SelectOtherManager SelectOtherMgr
        {
            get
            {
                return mMgr;
            }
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
            // Guards against UI teardown when OnActivate never ran.
            if (mMgr != null)
            {
                mMgr.DestroyControls();
            }
        }
        RegisteredTypeFactories IPlugIn.RegisteredTypeFactories { get { return null; } }
        void IPlugIn.OnCreatePropertiesUI(IPropertyUI propUI) { }       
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
