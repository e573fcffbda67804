using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace InventorAddInUtils
{
    /// <summary>
    /// Owns one native preferences object; after disposal the pointer is null and Id returns zero.
    /// </summary>
    public class PreferenceFile : IDisposable
    {
        private unsafe UTxPrefFile* m_pPrefFile;

        private unsafe void ReleaseNative()
        {
            UTxPrefFile* s = m_pPrefFile;
            if (s != null)
            {
                Module1.anv(s);
                Module1.delete(s);
                // Clearing the pointer makes a later release find null and do nothing, so the
                // native object is deleted once.
                m_pPrefFile = default;
            }

            return;
        }

        private unsafe void FinalizeNative()
        {
            UTxPrefFile* s = m_pPrefFile;
            if (s != null)
            {
                Module1.anv(s);
                Module1.delete(s);
                m_pPrefFile = default;
            }

            return;
        }

        /// <summary>
        /// Returns IntPtr.Zero once the native object has been released.
        /// </summary>
        public unsafe IntPtr Id()
        {
            void* h;
            UTxPrefFile* s = m_pPrefFile;
            if (s != null)
            {
                h = Module1.anw(s);
            }
            else
            {
                h = default;
            }

            return new IntPtr(h);
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool h)
        {
            if (h == true)
            {
                UTxPrefFile* t = m_pPrefFile;
                if (t != null)
                {
                    Module1.anv(t);
                    Module1.delete(t);
                    m_pPrefFile = default;
                }
            }
            else
            {
                // The false path runs the same release steps as the true path.
                FinalizeNative();
            }

            return;
        }

        public void Dispose()
        {
            Dispose(true);
            // The native object is already released, so finalization is not needed.
            GC.SuppressFinalize(this);
            return;
        }
    }
}
