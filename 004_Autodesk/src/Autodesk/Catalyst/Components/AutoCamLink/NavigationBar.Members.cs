namespace Autodesk.Catalyst.Components.AutoCamLink
{
    public unsafe partial class NavigationBar
    {
        /// <summary>
        /// Frees the native bar only when this wrapper owns it (no owner); the pointer is nulled so
        /// a second call does nothing.
        /// </summary>
        private void Cleanup()
        {
            if (_pOwner == null)
            {
                if (_pNavBar != null)
                {
                    AutoCam.HelperRoutines.delete(_pNavBar);
                    _pNavBar = null;
                }
            }
        }//Cleanup
    } //NavigationBar

    public unsafe partial class SpaceMouse
    {
        private void Destroy()
        {
            Cleanup();
        }//Destroy

        /// <summary>
        /// Frees the native controller once, only when this wrapper owns it (no owner).
        /// </summary>
        private void Cleanup()
        {
            if (!_bIsDestroyed)
            {
                if (_pOwner == null && _pCam3DController != null)
                    AutoCam.HelperRoutines.delete(_pCam3DController);
                _pCam3DController = null;
                _bIsDestroyed = true;
            }
        }//Cleanup
    } //SpaceMouse

    public unsafe abstract partial class NavigationBarObserver
    {
        /// <summary>
        /// Frees the native observer that calls back into this one, once.
        /// </summary>
        private void Destroy()
        {
            if (_pNative != null)
            {
                AutoCam.HelperRoutines.delete(_pNative);
                _pNative = null;
            }
        }//Destroy
    } //NavigationBarObserver

    public unsafe abstract partial class SpaceMouseObserver
    {
        private void Destroy()
        {
            Cleanup();
        }//Destroy

        /// <summary>
        /// Frees the native observer that calls back into this one, once.
        /// </summary>
        private void Cleanup()
        {
            if (_pObserver != null)
            {
                AutoCam.HelperRoutines.delete(_pObserver);
                _pObserver = null;
            }
        }//Cleanup
    } //SpaceMouseObserver

    public unsafe partial class Toolbar
    {
        private void Destroy()
        {
            Cleanup();
        }//Destroy

        /// <summary>
        /// Frees the native toolbar only when this wrapper owns it (no owner); the pointer is
        /// nulled so a second call does nothing.
        /// </summary>
        private void Cleanup()
        {
            if (_pOwner == null)
            {
                if (_pNative != null)
                {
                    AutoCam.HelperRoutines.delete(_pNative);
                    _pNative = null;
                }
            }
        }//Cleanup
    } //Toolbar
} //namespace Autodesk.Catalyst.Components.AutoCamLink
