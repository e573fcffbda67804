/*
 * Defines a fixed 12-byte struct, larger than its single int field, whose contents a native helper
 * copies through raw pointers.
 */
namespace OGS
{
  using System.Runtime.InteropServices;

  [StructLayout(LayoutKind.Sequential, Size = 12)]
  internal struct NativeBlock
  {
    private int _data;

    public static unsafe void CopyFrom(NativeBlock* target, NativeBlock* source)
    {
      Module1.yfs(target, source);
    }
  }
}
