using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

namespace Autodesk.Catalyst.Components.AutoCamLink
{
    internal partial class DelayLoadManager : IDisposable
    {
        /// <summary>
        /// Only a weak reference is kept, so a collected instance is replaced with a new one on the
        /// next access.
        /// </summary>
        static public DelayLoadManager Instance
        {
            get
            {                
                if (null == _ref || !_ref.IsAlive)
                    _ref = new WeakReference(new DelayLoadManager());

                // Read through Target once more; a collection between the check and here would
                // return null.
                return _ref.Target as DelayLoadManager;
            }
        }

        private static WeakReference _ref = null;

        private unsafe DelayLoadDependencies* _pDepends;

        private void destructor()
        {
            end();
        }

        #region IDisposable Members

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing)
        {
            // Both paths call end, so releasing the dependencies does not depend on how disposal
            // was reached.
            if (disposing)
            {
                end();
            }
            else
            {
                end();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion    
    }
}
