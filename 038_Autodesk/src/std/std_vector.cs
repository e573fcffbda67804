/*
 * Declares four more unmanaged block structs with the same shape. Their CopyFrom methods have
 * empty bodies, so a call reads neither pointer and changes no memory.
 */
namespace std
{
    internal unsafe struct AssignableBlockD
    {
        public static unsafe void CopyFrom(AssignableBlockD* destination, AssignableBlockD* source)
        {
        }
    };
    internal unsafe struct AssignableBlockE
    {
        public static unsafe void CopyFrom(AssignableBlockE* destination, AssignableBlockE* source)
        {
        }
    };
    internal unsafe struct AssignableBlockF
    {
        public static unsafe void CopyFrom(AssignableBlockF* destination, AssignableBlockF* source)
        {
        }
    };
    internal unsafe struct AssignableBlockC
    {
        public static unsafe void CopyFrom(AssignableBlockC* destination, AssignableBlockC* source)
        {
        }
    };
}
