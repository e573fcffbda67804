/*
 * 24-byte opaque list value; CopyFrom and Release pass their pointers to Module1.CopyEntityList
 * and Module1.DeleteEntityList.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

[NativeCppClass]
[DebugInfoInPDB]
[MiscellaneousBits(64)]
[StructLayout(LayoutKind.Sequential, Size = 24)]
internal struct ENTITY_LIST
{
	/// <summary>
	/// Names only the first 8 of the 24 bytes.
	/// </summary>
	private long mData;

	[SpecialName]
	public static unsafe void CopyFrom(ENTITY_LIST* target, ENTITY_LIST* source)
	{
		Module1.CopyEntityList(target, source);
	}

	[SpecialName]
	public static unsafe void Release(ENTITY_LIST* list)
	{
		Module1.DeleteEntityList(list);
	}
}
