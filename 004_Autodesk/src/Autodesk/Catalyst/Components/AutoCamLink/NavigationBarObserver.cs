using System;
using System.Linq;
using Runtime = System.Runtime.InteropServices;
using Text = System.Text;

namespace Autodesk.Catalyst.Components.AutoCamLink
{
    public unsafe abstract partial class NavigationBarObserver : IDisposable
    {
        #region Public Abstract functions

        /// <summary>
        /// Callback invoked right after the navigation bar is updated.
        /// </summary>
        /// <param name="tag">The ID of tag of the button clicked.</param>
        public abstract void OnButtonClicked(NavigationBar.eNavBarItems_t tag);

        /// <summary>
        /// Callback invoked right after the navigation bar is updated.
        /// </summary>
        /// <param name="dragged">Whether the position was changed through drag & drop or command.</param>
        public abstract void OnPositionChanged([Runtime.MarshalAs(Runtime.UnmanagedType.U1)] bool dragged);

        /// <summary>
        /// Callback invoked when the more controls button is pressed.
        /// </summary>
        /// <param name="x">The X coordinate of the cursor in device space.</param>
        /// <param name="y">The Y coordinate of the cursor in device space.</param>
        /// <returns>Callers must return 1 to indicate that menu has been handled.</returns>
        public abstract int OnMoreControlsPressed(int x, int y);

        /// <summary>
        /// Callback invoked when a button flyout is requested. This allows callers to add items to the flyout to be
        /// validated. This method does not have to return true if the tag is not a flyout in the navigation bar.
        /// </summary>
        /// <param name="tag">The ID tag of the button.</param>
        /// <param name="x">The X coordinate of the cursor in device space.</param>
        /// <param name="y">The Y coordinate of the cursor in device space.</param>
        /// <returns>Must return true of the tag was handled, or false otherwise.</returns>
        public abstract bool OnButtonFlyoutPressed(ref NavigationBar.eNavBarItems_t tag, int x, int y);


        /// <summary>
        /// Callback invoked when the customization button is pressed.
        /// </summary>
        /// <param name="x">The X coordinate of the cursor in device space.</param>
        /// <param name="y">The Y coordinate of the cursor in device space.</param>
        /// <returns>Callers must return 1 to indicate that menu has been handled.</returns>
        public abstract bool OnCustomizationPressed(int x, int y);

        /// <summary>
        /// Callback invoked when a button context menu is requested.
        /// </summary>
        /// <param name="tag">The ID tag of the button.</param>
        /// <param name="x">The X coordinate of the cursor in device space.</param>
        /// <param name="y">The Y coordinate of the cursor in device space.</param>
        /// <returns>Must return true of the tag was handled, or false otherwise.</returns>
        public abstract bool OnButtonContextMenu(ref NavigationBar.eNavBarItems_t tag, int x, int y);

        /// <summary>
        /// Callback invoked after the NavigationBar's initialization, when the items have already been created.
        /// You can override this function to do things such as change the items' sizes.
        /// </summary>
        public abstract void OnItemsPopulated();

        /// <summary>
        /// Resets this observer to its default values
        /// </summary>
        public abstract void Reset();

        #endregion

        #region Internal methods

        /// <summary>
        /// The native observer pointer is cast to the native base type. The result is null if the
        /// native object was never created or has been released.
        /// </summary>
        internal static AutoCam.NavigationBarObserver* op_Implicit(NavigationBarObserver other)
        {
            return (AutoCam.NavigationBarObserver*)other._pNative;
        }//AutoCam.NavigationBarObserver*

        /// <summary>
        /// Only the disposing path releases anything. A finalizer-driven call with false does
        /// nothing here.
        /// </summary>
        protected virtual void Dispose([Runtime.MarshalAs(Runtime.UnmanagedType.U1)] bool b)
        {
            if ( b )
            {
                // Free managed resources
                Destroy();
            }
        }//Dispose

        /// <summary>
        /// SuppressFinalize follows Dispose(true), so a completed dispose is not followed by a
        /// finalizer call.
        /// </summary>
        public void Dispose()
        {
            // Make sure we are not
            // a) going to affect wrong objects, or
            // b) still going to receive finalizer call.
            Dispose(true);
            GC.SuppressFinalize(this);
        }//Dispose

        #endregion

        #region Private methods and members

        /// <summary>
        /// The class that receives callbacks from this observer
        /// of type NavBarObserverNative.
        /// </summary>
        NavBarObserverNative* _pNative;

        #endregion
    } //NavigationBarObserver
} //namespace Autodesk.Catalyst.Components.AutoCamLink
