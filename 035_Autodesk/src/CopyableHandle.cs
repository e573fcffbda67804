/*
 * Value type tagged NativeCppClass whose CopyFrom leaves the target unchanged.
 */
using System.Runtime.CompilerServices;
using Microsoft.VisualC;

[NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
internal struct CopyableHandle
{
	[SpecialName]
	public static unsafe void CopyFrom(CopyableHandle* target, CopyableHandle* source)
	{
	}
}
