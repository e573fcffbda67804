/*
 * Value type tagged NativeCppClass; CopyFrom performs no copy.
 */
using System.Runtime.CompilerServices;
using Microsoft.VisualC;

[MiscellaneousBits(64)]
[DebugInfoInPDB]
[NativeCppClass]
internal struct TagRecord
{
	[SpecialName]
	public static unsafe void CopyFrom(TagRecord* target, TagRecord* source)
	{
	}
}
