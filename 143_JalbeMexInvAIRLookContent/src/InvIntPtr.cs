/*
 * Owns a native icon or GDI handle and releases it once, either through Dispose or, if Dispose was
 * never called, from the finalizer.
 */
using System;
using JalbeMex.InvAIRLookResources.Util;

namespace JalbeMex.InvAIRLookContent
{
    public class InvIntPtr : IDisposable
    {
        public enum IntPtrType
        {
            eIcon, eGdiObject
        }

        public InvIntPtr(IntPtr ptr, IntPtrType type)
        {
            this.Pointer = ptr;
            this.PType = type;
            Disposed = false;
        }

        ~InvIntPtr()
        {
            CleanUp(false);
        }

        public void Dispose()
        {
            CleanUp(true);
            // Finalization is suppressed after the handle is freed, so the finalizer does not run
            // later.
            GC.SuppressFinalize(this);
        }

        private void CleanUp(bool disposing)
        {
            if (!Disposed)
            {
                if (PType == IntPtrType.eIcon)
                {
                    InvUtil.DestroyIcon(Pointer);
                }
                else if (PType == IntPtrType.eGdiObject)
                {
                    InvUtil.DeleteGdiObject(Pointer);
                }
            }
            // Setting the flag after the first cleanup makes any later Dispose or finalizer call
            // do nothing.
            Disposed = true;
        }

        public IntPtr Pointer { get; set; }
        public IntPtrType PType { get; set; } 

        private bool Disposed { get; set; }


    }
}
