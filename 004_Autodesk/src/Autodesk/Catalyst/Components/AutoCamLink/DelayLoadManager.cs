/*
 * Gives lazy access to a single DelayLoadManager through a static Instance property that keeps it
 * only by weak reference, and releases it through IDisposable. Both the explicit Dispose path and
 * the finalizer path run end(), and Dispose() also suppresses finalization.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

namespace Autodesk.Catalyst.Components.AutoCamLink
{
    internal partial class DelayLoadManager : IDisposable
    {
        static public DelayLoadManager Instance
        {
            get
            {                
                // The manager is held only weakly, so once no caller keeps it the collector may
                // reclaim it, and the next access builds and records a new one.
                DelayLoadManager instance = (null == _ref) ? null : _ref.Target as DelayLoadManager;
                if (null == instance)
                    _ref = new WeakReference(instance = new DelayLoadManager());

                // Return the strongly held local, so a collection here cannot make the result null.
                return instance;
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
