using System;
using Runtime = System.Runtime.InteropServices;
using Text = System.Text;

namespace Autodesk.Catalyst.Components.AutoCamLink
{
    public unsafe abstract partial class SpaceMouseObserver : IDisposable
    {
        #region Public abstract functions

        /// <summary>
        /// Callback invoked on 3D controller input change.
        /// </summary>
        /// <param name="transX">Translation on the X axis, between -1.0 and 1.0.</param>
        /// <param name="transY">Translation on the Y axis, between -1.0 and 1.0.</param>
        /// <param name="transZ">Translation on the Z axis, between -1.0 and 1.0.</param>
        /// <param name="rotX">Rotation on the X axis, between -1.0 and 1.0.</param>
        /// <param name="rotY">Rotation on the Y axis, between -1.0 and 1.0.</param>
        /// <param name="rotZ">Rotation on the Z axis, between -1.0 and 1.0.</param>
        public abstract void On3DControllerInputChange(double transX, double transY, double transZ,
                                                double rotX, double rotY, double rotZ);

        /// <summary>
        /// Callback invoked when a key of a SpaceMouse is pressed.
        /// </summary>
        /// <param name="keyCode">The key code of the SpaceMouse key being pressed.</param>
        public abstract void On3DControllerKeyDown(int keyCode);

        /// <summary>
        /// Callback invoked when a key of a SpaceMouse is released.
        /// </summary>
        /// <param name="keyCode">The key code of the SpaceMouse key being released.</param>
        public abstract void On3DControllerKeyUp(int keyCode);

        /// <summary>
        /// Callback invoked when the navigation mode has changed.
        /// </summary>
        /// <param name="newMode">New navigation mode.</param>
        public abstract void On3DControllerNavigationModeChanged(SpaceMouseParameters.eNavigationMode_t newMode);

        #endregion
         
        #region Internal functions

        /// <summary>
        /// The native implementation pointer is cast to the native observer interface that the
        /// controller registration uses.
        /// </summary>
        internal static AutoCam.Cam3DControllerObserver* op_Implicit(SpaceMouseObserver other)
        {
            return (AutoCam.Cam3DControllerObserver*)other._pObserver;
        }//AutoCam.Cam3DControllerObserver*

        #endregion

        #region Public functions

        /// <summary>
        /// Each read creates a new SpaceMouse owned by this observer, so disposing it never frees
        /// the native controller.
        /// </summary>
        protected SpaceMouse SpaceMouse_P
        {
            get
            {
                return new SpaceMouse(AutoCam.Cam3DControllerObserver_SpaceMouse_P((AutoCam.Cam3DControllerObserver*)_pObserver), this);
            }
        } //SpaceMouse_P

        /// <summary>
        /// Dispose(true) runs Destroy and the finalizer path runs Cleanup. Both release the native
        /// observer pointer.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose([Runtime.MarshalAs(Runtime.UnmanagedType.U1)] bool b)
        {
            if ( b )
            {
                // Free managed resources
                Destroy();
            }
            else
            {
                // Free unmanaged resources
                Cleanup();
            }
        }//Dispose

        public void Dispose()
        {
            // Make sure we are not
            // a) going to affect wrong objects, or
            // b) still going to receive finalizer call.
            Dispose(true);
            GC.SuppressFinalize(this);
        }//Dispose

        #endregion

        /// <summary>
        /// A pointer to an SpaceMouseObserverNative implementation.
        /// </summary>
        private SpaceMouseObserverNative* _pObserver;
        
    } //SpaceMouseObserver
} //Autodesk.Catalyst.Components.AutoCamLink
