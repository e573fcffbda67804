/*
 * Native C++ struct marker whose Copy method has an empty body and does nothing.
 */
using System.Runtime.CompilerServices;
using Microsoft.VisualC;

namespace std {
[NativeCppClass, DebugInfoInPDB, MiscellaneousBits(64)]
internal struct NativeStructC
{
  [SpecialName]
  public static unsafe void Copy(NativeStructC* target, NativeStructC* __from)
  {
  }
}
}
