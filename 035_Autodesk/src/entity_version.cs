/*
 * Four-byte version holder whose CopyFrom assigns mVersion from source to target directly, without
 * a native call.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

[MiscellaneousBits(64)]
[NativeCppClass]
[DebugInfoInPDB]
[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct entity_version
{
	private int mVersion;

	[SpecialName]
	public static unsafe void CopyFrom(entity_version* target, entity_version* source)
	{
		target->mVersion = source->mVersion;
	}
}
