/*
 * Opaque 112-byte value type laid out to match a native structure; CopyFrom passes both pointers
 * to Module1.CopyTransf instead of copying fields.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace ASM
{
	[NativeCppClass]
	[DebugInfoInPDB]
	[MiscellaneousBits(64)]
	[UnsafeValueType]
	[StructLayout(LayoutKind.Sequential, Size = 112)]
	internal struct transf
	{
		private long mData;

		[SpecialName]
		public static unsafe void CopyFrom(transf* target, transf* source)
		{
			Module1.CopyTransf(target, source);
		}
	}
}
