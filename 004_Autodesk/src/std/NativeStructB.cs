/*
 * Native C++ struct marker whose Swap method has an empty body and does nothing.
 */
using System.Runtime.CompilerServices;
using Microsoft.VisualC;

namespace std {
[NativeCppClass, DebugInfoInPDB, MiscellaneousBits(64)]
internal struct NativeStructB
{
  [SpecialName]
  public static unsafe void Swap(NativeStructB* target, NativeStructB* __from)
  {
  }
}
}
