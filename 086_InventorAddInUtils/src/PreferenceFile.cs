/*
 * Wraps a native UTxPrefFile pointer. It exposes the pointer's Id as an IntPtr and releases the
 * pointer through Dispose. Each release path passes the pointer to Module1.anv, then
 * Module1.delete, then clears the field, so a repeated release finds null and does nothing.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace InventorAddInUtils
{
    public class PreferenceFile : IDisposable
    {
        /// <summary>
        /// Null once released; every member that uses it checks for null first.
        /// </summary>
        private unsafe UTxPrefFile* m_pPrefFile;

        private unsafe void ReleaseNative()
        {
            UTxPrefFile* prefFile = m_pPrefFile;
            if (prefFile != null)
            {
                Module1.anv(prefFile);
                Module1.delete(prefFile);
                // Clearing the field makes a second call a no-op instead of releasing the same
                // pointer twice.
                m_pPrefFile = default;
            }

            return;
        }

        private unsafe void FinalizeNative()
        {
            UTxPrefFile* prefFile = m_pPrefFile;
            if (prefFile != null)
            {
                Module1.anv(prefFile);
                Module1.delete(prefFile);
                m_pPrefFile = default;
            }

            return;
        }

        /// <summary>
        /// Returns IntPtr.Zero when the pointer is null; otherwise wraps what Module1.anw returns
        /// for it.
        /// </summary>
        public unsafe IntPtr Id()
        {
            void* id;
            UTxPrefFile* prefFile = m_pPrefFile;
            if (prefFile != null)
            {
                id = Module1.anw(prefFile);
            }
            else
            {
                id = default;
            }

            return new IntPtr(id);
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool h)
        {
            if (h == true)
            {
                UTxPrefFile* prefFile = m_pPrefFile;
                if (prefFile != null)
                {
                    Module1.anv(prefFile);
                    Module1.delete(prefFile);
                    m_pPrefFile = default;
                }
            }
            else
            {
                FinalizeNative();
            }

            return;
        }

        public void Dispose()
        {
            Dispose(true);
            // Runs after Dispose(true) has released the pointer, telling the runtime to skip
            // finalization for this object.
            GC.SuppressFinalize(this);
            return;
        }
    }
}
