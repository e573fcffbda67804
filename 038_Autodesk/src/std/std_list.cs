/*
 * Declares five unmanaged block structs, each with a static CopyFrom that takes destination and
 * source pointers. Every CopyFrom body is empty, so a call copies nothing, reads neither pointer
 * and leaves the destination as it was.
 */
namespace std
{
    internal unsafe struct AssignableBlockG
    {
        public static unsafe void CopyFrom(AssignableBlockG* destination, AssignableBlockG* source)
        {
        }
    };
    internal unsafe struct AssignableBlockA
    {
        public static unsafe void CopyFrom(AssignableBlockA* destination, AssignableBlockA* source)
        {
        }
    };
    internal unsafe struct AssignableBlockB
    {
        public static unsafe void CopyFrom(AssignableBlockB* destination, AssignableBlockB* source)
        {
        }
    };
    internal unsafe struct AssignableBlockH
    {
        public static unsafe void CopyFrom(AssignableBlockH* destination, AssignableBlockH* source)
        {
        }
    };
    internal unsafe struct AssignableBlockI
    {
        public static unsafe void CopyFrom(AssignableBlockI* destination, AssignableBlockI* source)
        {
        }
    }; 

}
