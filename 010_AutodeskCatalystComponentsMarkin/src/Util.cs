using System;
using System.Runtime.InteropServices;

// Raw native blocks that the native half builds objects into (operator new and delete): the
// process heap through Marshal. A block from New is freed once with Delete.
internal static unsafe class Util
{
	internal static void* New(ulong size)
	{
		return Marshal.AllocHGlobal((IntPtr)(long)size).ToPointer();
	}

	internal static void Delete(void* block)
	{
		Marshal.FreeHGlobal((IntPtr)block);
	}
}
