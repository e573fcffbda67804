namespace Autodesk.Catalyst.Components.ProteinMaterialUI
{
    /// <summary>
    /// The managed side of the material browser: the application's apply callback, and the native
    /// browser it closes when the browser window goes.
    /// </summary>
    public unsafe class ProteinMaterialUIMgr
    {
        private static ProteinMaterialUIMgr sInstance;

        /// <summary>
        /// Called when the browser applies a material; the application sets it.
        /// </summary>
        public static ApplyMaterialCallback OnApplyMaterial;

        // The browser the native half created for this manager.
        private global::Autodesk.MaterialUI.MaterialBrowser* mBrowser;

        /// <summary>
        /// The one manager, made on first use.
        /// </summary>
        public static ProteinMaterialUIMgr @get()
        {
            if (sInstance == null)
            {
                sInstance = new ProteinMaterialUIMgr();
            }
            return sInstance;
        }

        /// <summary>
        /// Destroys the browser the manager holds, if any.
        /// </summary>
        public static void CloseMaterialBrowser()
        {
            ProteinMaterialUIMgr manager = @get();
            if (manager.mBrowser != null)
            {
                global::Module1.DestroyMaterialBrowser(manager.mBrowser);
                manager.mBrowser = null;
            }
        }
    }
}
