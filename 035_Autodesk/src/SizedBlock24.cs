/*
 * 24-byte opaque value whose only named field covers 8 bytes; CopyFrom delegates to
 * Module1.CopySizedBlock24.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

[MiscellaneousBits(64)]
[NativeCppClass]
[DebugInfoInPDB]
[StructLayout(LayoutKind.Sequential, Size = 24)]
internal struct SizedBlock24
{
	private long mData;

	[SpecialName]
	public static unsafe void CopyFrom(SizedBlock24* target, SizedBlock24* source)
	{
		Module1.CopySizedBlock24(target, source);
	}
}
