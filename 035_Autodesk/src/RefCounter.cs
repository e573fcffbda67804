/*
 * Value type tagged NativeCppClass; its CopyFrom is empty, so copying changes nothing.
 */
using System.Runtime.CompilerServices;
using Microsoft.VisualC;

[MiscellaneousBits(64)]
[DebugInfoInPDB]
[NativeCppClass]
internal struct RefCounter
{
	[SpecialName]
	public static unsafe void CopyFrom(RefCounter* target, RefCounter* source)
	{
	}
}
