namespace Autodesk.Catalyst.Components.AutoCamLink
{
    internal partial class DelayLoadManager
    {
        /// <summary>
        /// Frees the native dependency list once; the pointer is nulled so a second call does nothing.
        /// </summary>
        private unsafe void end()
        {
            if (_pDepends != null)
            {
                AutoCam.HelperRoutines.delete(_pDepends);
                _pDepends = null;
            }
        }
    }
}
