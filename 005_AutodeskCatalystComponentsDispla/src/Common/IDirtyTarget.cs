namespace Autodesk.Catalyst.Components.Display.Common
{
    // Interface for a target that needs to be notified when something is dirty.
    internal interface IDirtyTarget
    {
        /// <summary>
        /// source is the object that turned dirty, and dirtyFlags tells what became dirty.
        /// </summary>
        void OnDirty(DirtyFlags dirtyFlags, object source);
    }
}
