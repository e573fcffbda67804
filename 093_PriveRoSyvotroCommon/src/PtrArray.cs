/*
 * Pairs a raw unmanaged pointer with an element count, both as public fields.
 */
using System;

namespace PriveRo.Syvotro.Common
{
    public class PtrArray
    {
        public IntPtr P;
        public int Count;
    }
}
