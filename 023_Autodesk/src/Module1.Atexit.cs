/*
 * Frees a linked list of nodes headed by Module1.kvb at shutdown. AtexitCallback and TidyRegister
 * both run RunAtexitList, and RegisterAtexit hands AtexitCallback to _atexit_m_appdomain. The
 * drain sits between Module1.qpp and Module1.qpq, and qpq is called only if qpp finished.
 */
using System.Diagnostics;
using System.Security;

internal partial class Module1
{
    internal unsafe static void RunAtexitList()
    {
        int num = 0;
        bool opened = false;
        global::System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
            }
            finally
            {
                // Running inside a finally block keeps this call from being cut off partway;
                // opened is set afterwards, so the outer finally calls qpq only once this has
                // completed.
                Module1.qpp(num);
                opened = true;
            }
            while (Module1.kvb != null)
            {
                std._Fac_node* node = Module1.kvb;
                // The link to the next node is read from the node's first pointer-sized field
                // before the node is freed, so freed memory is never read.
                Module1.kvb = *(std._Fac_node**)Module1.kvb;
                Module1.FreeNode(node, 1u);
            }
        }
        finally
        {
            if (opened)
            {
                Module1.qpq(num);
            }
        }
    }

    internal unsafe static void* FreeNode(std._Fac_node* _Pval, uint _Mode)
    {
        Module1.qds(_Pval);
        // Bit 1 of the mode decides whether the memory is deleted; RunAtexitList passes 1u.
        if ((_Mode & 1u) != 0u)
        {
            Module1.delete(_Pval);
        }
        return _Pval;
    }

    internal unsafe static void TidyRegister(std._Fac_tidy_reg_t* _First2)
    {
        Module1.RunAtexitList();
    }

    internal unsafe static void RegisterAtexit()
    {
        Module1._atexit_m_appdomain(&Module1.AtexitCallback);
    }

    internal static void AtexitCallback()
    {
        Module1.RunAtexitList();
    }

    [DebuggerStepThrough]
    internal static global::System.ModuleHandle GetThisModuleHandle()
    {
        return typeof(CrtImplementationDetails.ThisModule).Module.ModuleHandle;
    }

    [DebuggerStepThrough, SecurityCritical]
    internal unsafe static delegate*<void*> ResolveFunctionPointer(delegate*<void*> methodToken)
    {
        global::System.ModuleHandle moduleHandle = Module1.GetThisModuleHandle();
        // The pointer value is cast to an int and treated as a method metadata token in this
        // module.
        global::System.RuntimeMethodHandle runtimeMethodHandle = moduleHandle.ResolveMethodHandle((int)methodToken);
        global::System.IntPtr functionPointer = runtimeMethodHandle.GetFunctionPointer();
        return (delegate*<void*>)((void*)functionPointer);
    }
}
