/*
 * Value type tagged NativeCppClass whose CopyFrom does nothing.
 */
using System.Runtime.CompilerServices;
using Microsoft.VisualC;

[MiscellaneousBits(64)]
[NativeCppClass]
[DebugInfoInPDB]
internal struct ListNode
{
	[SpecialName]
	public static unsafe void CopyFrom(ListNode* target, ListNode* source)
	{
	}
}
