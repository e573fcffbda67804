/*
 * Native C++ struct marker whose Assign method has an empty body and does nothing.
 */
using System.Runtime.CompilerServices;
using Microsoft.VisualC;

namespace std {
[NativeCppClass, DebugInfoInPDB, MiscellaneousBits(64)]
internal struct NativeStructA
{
  [SpecialName]
  public static unsafe void Assign(NativeStructA* target, NativeStructA* __from)
  {
  }
}
}
