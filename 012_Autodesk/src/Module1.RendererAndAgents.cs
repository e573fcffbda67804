using System;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{
    /// <summary>
    /// Reports every agent as disabled and never reads the agent pointer, so callers that branch on
    /// this result always take their disabled path.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsAgentEnabled(Autodesk.Catalyst.Components.OGSLink.Agent* a)
    {
        return false;
    }
    /// <summary>
    /// Copy-assignment for a handle slot. The first pointer-sized word of each slot holds a
    /// GCHandle as an IntPtr. The method reads the source handle from r and allocates a second,
    /// independent Normal handle to the same managed object, then stores it in a. Afterwards both
    /// slots keep the object alive and each must be freed on its own. If r holds a zeroed slot, the
    /// IntPtr-to-GCHandle conversion throws InvalidOperationException before anything is written to
    /// a.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe msclr.ClippedTargetHandle* AssignGcHandle(msclr.ClippedTargetHandle* a, msclr.ClippedTargetHandle* r)
    {
        System.IntPtr h = *(System.IntPtr*)r;
        System.IntPtr copyHandle;
        System.Runtime.InteropServices.GCHandle handle =
            (System.Runtime.InteropServices.GCHandle)h;
        copyHandle = (System.IntPtr)
             System.Runtime.InteropServices.GCHandle.Alloc(
                 handle.Target);
        *(System.IntPtr*)a = copyHandle;
        return a;
    }
    /// <summary>
    /// Same copy-assignment as AssignGcHandle for PassThroughHandle slots: a gets its own new
    /// handle to r's target, so freeing either slot leaves the other usable.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe msclr.PassThroughHandle* AssignGcHandleAlt(msclr.PassThroughHandle* a, msclr.PassThroughHandle* r)
    {
        System.IntPtr h = *(System.IntPtr*)r;
        System.IntPtr copyHandle;
        System.Runtime.InteropServices.GCHandle handle =
            (System.Runtime.InteropServices.GCHandle)h;
        copyHandle = (System.IntPtr)
             System.Runtime.InteropServices.GCHandle.Alloc(
                 handle.Target);
        *(System.IntPtr*)a = copyHandle;
        return a;
    }
    /// <summary>
    /// Allocates a Normal (unpinned) GCHandle that keeps t reachable while native code holds only
    /// the slot. A null t still yields a real handle whose Target is null. The slot must later be
    /// released with FreeStringHandle.
    /// </summary>
    internal static unsafe msclr.StringHandle* AllocStringHandle(msclr.StringHandle* a, string t)
    {
        System.IntPtr h = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(t);
        *(System.IntPtr*)a = h;
        return a;
    }
    /// <summary>
    /// Frees the handle and then zeroes the slot, so the slot no longer refers to a released
    /// handle. A second free on the same slot converts IntPtr.Zero to a GCHandle and throws
    /// InvalidOperationException instead of freeing a handle that may have been reused.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeStringHandle(msclr.StringHandle* a)
    {
        System.IntPtr h = *(System.IntPtr*)a;
        System.Runtime.InteropServices.GCHandle handle =
            (System.Runtime.InteropServices.GCHandle)h;
        handle.Free();
        *(System.IntPtr*)a = System.IntPtr.Zero;
    }
    /// <summary>
    /// Each Initialize* method in this class stores the result of one call in a static field.
    /// Paired fields alternate between yhl and yhk, and nothing else is computed here.
    /// </summary>
    internal static void InitializeEcr()
    {
        ecr = yhl();
    }
    internal static void InitializeEcp()
    {
        ecp = yhk();
    }
    /// <summary>
    /// Win32 string resources are grouped in blocks of 16, so the block name is id/16 + 1: ids 0–15
    /// map to block 1, and id 35 gives 35 &gt;&gt; 4 = 2, plus 1 = 3. The numbers are passed as
    /// integer resource identifiers cast to pointers. When FindResourceExW finds no block for this
    /// language, the method returns null without calling ssz.
    /// </summary>
    internal static unsafe ATL.ATLSTRINGRESOURCEIMAGE* LoadStringResourceLang(HINSTANCE__* hInstance, uint id, ushort wLanguage)
    {
        HRSRC__* bl = FindResourceExW(hInstance, (char*)6, (char*)(ushort)((id >> 4) + 1u), wLanguage);
        return bl == null ? null : ssz(hInstance, bl, id);
    }
    /// <summary>
    /// Delegates module lookup for string id nID to ssx with a second argument of 0. LoadStringInto
    /// uses the same call.
    /// </summary>
    internal static unsafe HINSTANCE__* GetResourceInstance(uint nID)
    {
        return ssx(nID, 0);
    }
    /// <summary>
    /// Language-neutral variant of LoadStringResourceLang. FindResourceW takes the name before the
    /// type, so the same two values appear in reverse order compared with the FindResourceExW call.
    /// A missing block again yields null.
    /// </summary>
    internal static unsafe ATL.ATLSTRINGRESOURCEIMAGE* LoadStringResource(HINSTANCE__* hInstance, uint id)
    {
        HRSRC__* bl = FindResourceW(hInstance, (char*)(ushort)((id >> 4) + 1u), (char*)6);
        return bl == null ? null : ssz(hInstance, bl, id);
    }
    /// <summary>
    /// Returns nLength unchanged and never reads pszSrc, so no length check happens here.
    /// </summary>
    internal static unsafe int GetSafeLength(char* pszSrc, int nLength)
    {
        return nLength;
    }
    /// <summary>
    /// Sorts a CRT-style error code into spg calls and always returns nError unchanged. Codes 0 and
    /// 80 make no call. Code 12 makes one call. Codes 22 and 34 skip to the two calls after the
    /// switch. Any other code makes the default call first and then, if spg returns, the two
    /// trailing calls. For example, nError 5 reaches spg three times and the method returns 5.
    /// </summary>
    internal static int MapErrorCode(int nError)
    {
        switch (nError)
            {
            case 0:
            case 80:
                {
                    return nError;
                }

            case 12:
                {
                    spg(-2147024882);
                    return nError;
                }

            case 22:
            case 34:
                {
                    break;
                }

            default:
                {
                    spg(-2147467259);
                    break;
                }
            }
        spg(-2147024809);
        spg(-2147024882);
        return nError;
    }
    /// <summary>
    /// _N1 is the destination capacity and _N the count to copy, both in wide characters, passed
    /// straight to wmemcpy_s. Its return code is then classified by the same switch as
    /// MapErrorCode, so the same codes lead to the same spg calls.
    /// </summary>
    internal static unsafe void CopyWideCharsSafe(char* _S1, ulong _N1, char* _S2, ulong _N)
    {
        int nErrorCode = wmemcpy_s(_S1, _N1, _S2, _N);
        switch (nErrorCode)
            {
            case 0:
            case 80:
                {
                    return;
                }

            case 12:
                {
                    spg(-2147024882);
                    return;
                }

            case 22:
            case 34:
                {
                    break;
                }

            default:
                {
                    spg(-2147467259);
                    break;
                }
            }
        spg(-2147024809);
        spg(-2147024882);
    }
    /// <summary>
    /// Returns 0 when ssx finds no module instance for nID. Otherwise it returns stf's result,
    /// which reads string nID from that module into the loader a.
    /// </summary>
    internal static unsafe int LoadStringInto(ATL.StringLoader* a, uint nID)
    {
        HINSTANCE__* tm = ssx(nID, 0);
        return tm == null ? 0 : stf(a, tm, nID);
    }
    /// <summary>
    /// Treats the shader parameter as its AParameter base and hands it to ysw. The caller must pass
    /// an object that really has that base layout.
    /// </summary>
    internal static unsafe void ResetParameter(OGS.RapidRTShaderInterface.ShaderParameterBase* a)
    {
        ysw((OGS.RapidRTShaderInterface.AParameter*)a);
    }
    /// <summary>
    /// Reinterprets both values as RefCountedBase and passes them to yqn, then returns a so
    /// assignments can be chained.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe rti.ValueRef* AssignValue(rti.ValueRef* a, rti.ValueRef* b)
    {
        yqn((rti.RefCountedBase*)a, (rti.RefCountedBase*)b);
        return a;
    }
    internal static void InitializeEii()
    {
        eii = yhl();
    }
    internal static void InitializeEig()
    {
        eig = yhk();
    }
    internal static void InitializeElw()
    {
        elw = yhl();
    }
    internal static void InitializeElu()
    {
        elu = yhk();
    }
    /// <summary>
    /// Compares interfaceID with ell by pointer identity, not by string content. Only that exact
    /// object returns the agent itself. A UString with equal text at another address falls through
    /// to the base AAgent lookup in ywg.
    /// </summary>
    internal static unsafe void* QueryAgentInterface(Autodesk.Catalyst.Components.OGSLink.HLRAgent* a, OGS.Objects.UString* interfaceID)
    {
        if (ell == interfaceID)
            {
                return a;
            }
        void* mb = ywg((OGS.Graphics.AAgent*)a, interfaceID);
        return mb;
    }
    internal static void InitializeEmx()
    {
        emx = yhl();
    }
    internal static void InitializeEmv()
    {
        emv = yhk();
    }
    /// <summary>
    /// Returns the static eon for every stage; the stage pointer is never read.
    /// </summary>
    internal static unsafe int GetPreProcessStageValue(Autodesk.Catalyst.Components.OGSLink.HLRPreProcessStage* a)
    {
        return eon;
    }
    internal static void InitializeEok()
    {
        eok = yhl();
    }
    internal static void InitializeEoi()
    {
        eoi = yhk();
    }
    /// <summary>
    /// Copy-assignment for ScalableTargetHandle slots, allocating a fresh handle to r's target in
    /// the same way as AssignGcHandle.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe msclr.ScalableTargetHandle* AssignScalableHandle(msclr.ScalableTargetHandle* a, msclr.ScalableTargetHandle* r)
    {
        System.IntPtr h = *(System.IntPtr*)r;
        System.IntPtr copyHandle;
        System.Runtime.InteropServices.GCHandle handle =
            (System.Runtime.InteropServices.GCHandle)h;
        copyHandle = (System.IntPtr)
             System.Runtime.InteropServices.GCHandle.Alloc(
                 handle.Target);
        *(System.IntPtr*)a = copyHandle;
        return a;
    }
    /// <summary>
    /// Frees the scalable target handle and zeroes the slot, so a repeated free throws instead of
    /// releasing a stale handle.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeScalableHandle(msclr.ScalableTargetHandle* a)
    {
        System.IntPtr h = *(System.IntPtr*)a;
        System.Runtime.InteropServices.GCHandle handle =
            (System.Runtime.InteropServices.GCHandle)h;
        handle.Free();
        *(System.IntPtr*)a = System.IntPtr.Zero;
    }
    /// <summary>
    /// Retargets the existing handle in place without allocating. The IntPtr in the slot does not
    /// change, so every native copy of that slot value sees t from now on. The slot must already
    /// hold a live handle, for example one from AllocScalableHandle; a zeroed slot throws
    /// InvalidOperationException.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe msclr.ScalableTargetHandle* SetScalableTarget(msclr.ScalableTargetHandle* a, Autodesk.Catalyst.Components.Interfaces.Display.IScalable2DTarget t)
    {
        System.IntPtr h = *(System.IntPtr*)a;
        System.Runtime.InteropServices.GCHandle handle =
            (System.Runtime.InteropServices.GCHandle)h;
        handle.Target = t;
        return a;
    }
    /// <summary>
    /// Returns null if the handle's target is null. A target of another type throws
    /// InvalidCastException at the cast.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe Autodesk.Catalyst.Components.Interfaces.Display.IScalable2DTarget GetScalableTarget(msclr.ScalableTargetHandle* a)
    {
        System.IntPtr h = *(System.IntPtr*)a;
        System.Runtime.InteropServices.GCHandle handle =
            (System.Runtime.InteropServices.GCHandle)h;
        return (Autodesk.Catalyst.Components.Interfaces.Display.IScalable2DTarget)handle.Target;
    }
    /// <summary>
    /// Copies the point into a local and widens its int X and Y to float, so (3, -4) becomes (3f,
    /// -4f). The offset parameter is not used.
    /// </summary>
    internal static unsafe OGS.Vector2Buffer* SetVector2FromPoint(OGS.Vector2Buffer* a, ref System.Drawing.Point @in, int offset)
    {
        {
            System.Drawing.Point in0 = @in;
            yjz(a, (float)in0.X, (float)in0.Y);
        }
        return a;
    }
    /// <summary>
    /// Passes the whole color array to sww with the fixed arguments 0, 0 and -1. How those three
    /// values are interpreted is up to sww.
    /// </summary>
    internal static unsafe void FillColorBuffer(std.ColorArray* vDest, System.Drawing.Color[] @in)
    {
        sww(vDest, @in, 0, 0, -1);
    }
    internal static void InitializeEtm()
    {
        etm = yhl();
    }
    internal static void InitializeEtk()
    {
        etk = yhk();
    }
    /// <summary>
    /// HRESULTs with the high bit set are negative and mean failure. Zero and all positive success
    /// codes return silently; only negative values are passed to _com_issue_error.
    /// </summary>
    internal static void ThrowIfFailed(int hr)
    {
        if (hr < 0)
            {
                _com_issue_error(hr);
            }
    }
    /// <summary>
    /// VariantInit must come first. VariantCopy clears its destination before copying, and without
    /// the init it would try to release whatever uninitialised bytes a holds. A failing copy goes
    /// to _com_issue_error instead of returning a.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe _variant_t* CopyVariant(_variant_t* a, _variant_t* varSrc)
    {
        VariantInit((tagVARIANT*)a);
        int hr = VariantCopy((tagVARIANT*)a, (tagVARIANT*)varSrc);
        if (hr < 0)
            {
                _com_issue_error(hr);
            }
        return a;
    }
    /// <summary>
    /// The Forward* methods below return their argument unchanged and do nothing else.
    /// </summary>
    internal static unsafe OGS.PointerBlock* ForwardEyPointerA(OGS.PointerBlock* _Arg)
    {
        return _Arg;
    }
    internal static unsafe OGS.PointerBlock* ForwardEyPointerB(OGS.PointerBlock* _Arg)
    {
        return _Arg;
    }
    /// <summary>
    /// Reads elements offset and offset+1; offset 4 takes single[4] and single[5]. The array needs
    /// at least offset+2 elements, or indexing throws IndexOutOfRangeException. A null array throws
    /// NullReferenceException.
    /// </summary>
    internal static unsafe OGS.Vector2Buffer* SetVector2FromArray(OGS.Vector2Buffer* a, ref float[] @in, int offset)
    {
        float[] single = @in;
        yjz(a, single[offset], single[offset + 1]);
        return a;
    }
    /// <summary>
    /// Reads three consecutive elements starting at offset, so offset 3 reads indices 3, 4 and 5.
    /// The array needs offset+3 elements.
    /// </summary>
    internal static unsafe OGS.NativeBlock* SetVector3FromArray(OGS.NativeBlock* a, ref float[] @in, int offset)
    {
        float[] numArray = @in;
        yuk(a, numArray[offset], numArray[offset + 1], numArray[offset + 2]);
        return a;
    }
    internal static unsafe OGS.PointerBlock* ForwardEyPointerC(OGS.PointerBlock* _Arg)
    {
        return _Arg;
    }
    internal static unsafe OGS.PointerBlock* ForwardEyPointerD(OGS.PointerBlock* _Arg)
    {
        return _Arg;
    }
    internal static unsafe OGS.Vector2Buffer* ForwardExPointer(OGS.Vector2Buffer* _Arg)
    {
        return _Arg;
    }
    internal static unsafe OGS.NativeBlock* ForwardAkPointer(OGS.NativeBlock* _Arg)
    {
        return _Arg;
    }
    internal static unsafe OGS.Vector2Buffer* ForwardExPointerB(OGS.Vector2Buffer* _Arg)
    {
        return _Arg;
    }
    internal static unsafe OGS.NativeBlock* ForwardAkPointerB(OGS.NativeBlock* _Arg)
    {
        return _Arg;
    }
    /// <summary>
    /// Float overload that calls sqrtf directly, avoiding a round trip through double.
    /// </summary>
    internal static float sqrt(float _X)
    {
        return sqrtf(_X);
    }
    internal static void InitializeEyt()
    {
        eyt = yhl();
    }
    internal static void InitializeEyr()
    {
        eyr = yhk();
    }
    /// <summary>
    /// Stores in eyf the agent ID that SceneWorlds generates from the hidden-lines shader factory's
    /// kUniqueIdentifier, which is passed by reference.
    /// </summary>
    internal static unsafe void GenerateShaderAgentId()
    {
        eyf = Autodesk.Catalyst.Components.OGSLink.SceneWorlds.GenShaderAgentID(ref Autodesk.Catalyst.Components.Display.Shaders.HiddenLines.ShaderFactory.kUniqueIdentifier);
    }
    /// <summary>
    /// Like IsAgentEnabled, reports false for every line-style agent without reading it.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsLineStyleEnabled(Autodesk.Catalyst.Components.OGSLink.LineStyleShaderAgent* a)
    {
        return false;
    }
    /// <summary>
    /// Retargets the clipped handle in place. The slot keeps its IntPtr, and it must already hold a
    /// live handle.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe msclr.ClippedTargetHandle* SetClippedTarget(msclr.ClippedTargetHandle* a, Autodesk.Catalyst.Components.OGSLink.MultiPassesClipped t)
    {
        System.IntPtr h = *(System.IntPtr*)a;
        System.Runtime.InteropServices.GCHandle handle =
            (System.Runtime.InteropServices.GCHandle)h;
        handle.Target = t;
        return a;
    }
    /// <summary>
    /// Casts the handle's target to MultiPassesClipped. A null target returns null, and a target of
    /// another type throws InvalidCastException.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe Autodesk.Catalyst.Components.OGSLink.MultiPassesClipped GetClippedTarget(msclr.ClippedTargetHandle* a)
    {
        System.IntPtr h = *(System.IntPtr*)a;
        System.Runtime.InteropServices.GCHandle handle =
            (System.Runtime.InteropServices.GCHandle)h;
        return (Autodesk.Catalyst.Components.OGSLink.MultiPassesClipped)handle.Target;
    }
    /// <summary>
    /// Same body as GetClippedTarget, so both return the same object for the same slot.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe Autodesk.Catalyst.Components.OGSLink.MultiPassesClipped GetClippedTargetSafe(msclr.ClippedTargetHandle* a)
    {
        System.IntPtr h = *(System.IntPtr*)a;
        System.Runtime.InteropServices.GCHandle handle =
            (System.Runtime.InteropServices.GCHandle)h;
        return (Autodesk.Catalyst.Components.OGSLink.MultiPassesClipped)handle.Target;
    }
    /// <summary>
    /// Copies the first pointer-sized word of the collection a into the iterator b. It then
    /// registers b with a through ymy, so the iterator is tied to that collection.
    /// </summary>
    internal static unsafe std.IteratorBase* CopyIterator(std.CollectionBase* a, std.IteratorBase* b)
    {
        *(System.IntPtr*)b = *(System.IntPtr*)a;
        ymy((std._Iterator_base0*)b, (void*)a);
        return b;
    }
    /// <summary>
    /// Zeroes the iterator's node pointer. IsListIteratorEqual and IsIteratorNotEqual compare only
    /// that word, so reset iterators compare equal to each other.
    /// </summary>
    internal static unsafe std.IteratorBase* ResetIterator(std.IteratorBase* a)
    {
        *(System.IntPtr*)a = System.IntPtr.Zero;
        return a;
    }
    /// <summary>
    /// The iterator's first word is a node pointer, and the element is stored 16 bytes past the
    /// node start. A node at address N therefore yields N+16. The iterator must point at a real
    /// node; a reset iterator would produce address 16.
    /// </summary>
    internal static unsafe OGS.Objects.ISpatialNode** GetIteratorValuePointer(std.IteratorBase* a)
    {
        return (OGS.Objects.ISpatialNode**)(*(byte**)a + 16);
    }
    /// <summary>
    /// Compares only the node pointers. Iterators from different containers that happen to hold the
    /// same node pointer count as equal.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsIteratorNotEqual(std.ListIteratorBase* a, std.ListIteratorBase* _Right)
    {
        return !(*(System.IntPtr*)a == *(System.IntPtr*)_Right);
    }
    /// <summary>
    /// Hands the collection to szg.
    /// </summary>
    internal static unsafe void ClearCollection(std.CollectionBase* a)
    {
        szg(a);
    }
    /// <summary>
    /// Reinterprets a node as a pointer to its first pointer-sized field without reading memory.
    /// </summary>
    internal static unsafe std.NodeContainer._Node** CastNodePointer(std.NodeContainer._Node* _Pnode)
    {
        return (std.NodeContainer._Node**)_Pnode;
    }
    /// <summary>
    /// Stores the node first and then registers the iterator with _Plist through ymy. The list
    /// pointer, not the node, is what ymy receives.
    /// </summary>
    internal static unsafe std.IteratorBase* InitIterator(std.IteratorBase* a, std.NodeContainer._Node* _Pnode, std.NodeList* _Plist)
    {
        *(std.NodeContainer._Node**)a = _Pnode;
        ymy((std._Iterator_base0*)a, (void*)_Plist);
        return a;
    }
    /// <summary>
    /// Same zeroing as ResetIterator, for list iterators.
    /// </summary>
    internal static unsafe std.ListIteratorBase* ResetListIterator(std.ListIteratorBase* a)
    {
        *(System.IntPtr*)a = System.IntPtr.Zero;
        return a;
    }
    /// <summary>
    /// Same node-plus-16 element address as GetIteratorValuePointer, and the same requirement that
    /// the iterator points at a real node.
    /// </summary>
    internal static unsafe OGS.Objects.ISpatialNode** GetListIteratorValue(std.ListIteratorBase* a)
    {
        return (OGS.Objects.ISpatialNode**)(*(byte**)a + 16);
    }
    /// <summary>
    /// Exact complement of IsIteratorNotEqual: equal exactly when both node pointers match.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsListIteratorEqual(std.ListIteratorBase* a, std.ListIteratorBase* _Right)
    {
        return *(System.IntPtr*)a == *(System.IntPtr*)_Right;
    }
    /// <summary>
    /// Same store-then-register sequence as InitIterator.
    /// </summary>
    internal static unsafe std.ListIteratorBase* InitListIterator(std.ListIteratorBase* a, std.NodeContainer._Node* _Pnode, std.NodeList* _Plist)
    {
        *(std.NodeContainer._Node**)a = _Pnode;
        ymy((std._Iterator_base0*)a, (void*)_Plist);
        return a;
    }
    /// <summary>
    /// Clears the node pointer of an IteratorAfk.
    /// </summary>
    internal static unsafe std.IteratorAfk* ResetIteratorAfk(std.IteratorAfk* a)
    {
        *(System.IntPtr*)a = System.IntPtr.Zero;
        return a;
    }
    /// <summary>
    /// Returns the stored node pointer itself rather than an element address.
    /// </summary>
    internal static unsafe std.NodeContainer._Node* GetIteratorNodeAfk(std.IteratorAfk* a)
    {
        return *(std.NodeContainer._Node**)a;
    }
    /// <summary>
    /// Same store-then-register sequence as InitIterator, for IteratorAfk.
    /// </summary>
    internal static unsafe std.IteratorAfk* InitIteratorAfk(std.IteratorAfk* a, std.NodeContainer._Node* _Pnode, std.NodeList* _Plist)
    {
        *(std.NodeContainer._Node**)a = _Pnode;
        ymy((std._Iterator_base0*)a, (void*)_Plist);
        return a;
    }
    /// <summary>
    /// Reinterprets the value list as NativeBlock75 and passes it to zbp.
    /// </summary>
    internal static unsafe void ClearValueList(OGS.Objects.adu.ValueList* a)
    {
        zbp((OGS.Objects.NativeBlock75*)a);
    }
    internal static unsafe OGS.Objects.ISpatialNode** ForwardNodePointer(OGS.Objects.ISpatialNode** _Arg)
    {
        return _Arg;
    }
    internal static void InitializeFcp()
    {
        fcp = yhl();
    }
    internal static void InitializeFcn()
    {
        fcn = yhk();
    }
    /// <summary>
    /// Returns the static fdt regardless of which stage is passed.
    /// </summary>
    internal static unsafe int GetLongTermPreProcessValue(Autodesk.Catalyst.Components.OGSLink.LongTermWorldPreProcessStage* a)
    {
        return fdt;
    }
    internal static void InitializeFdq()
    {
        fdq = yhl();
    }
    internal static void InitializeFdo()
    {
        fdo = yhk();
    }
    internal static void InitializeFej()
    {
        fej = yhl();
    }
    internal static void InitializeFeh()
    {
        feh = yhk();
    }
    /// <summary>
    /// Copy-assignment for shader handles. a receives its own new handle to r's target.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe msclr.ShaderHandle* AssignShaderHandle(msclr.ShaderHandle* a, msclr.ShaderHandle* r)
    {
        System.IntPtr h = *(System.IntPtr*)r;
        System.IntPtr copyHandle;
        System.Runtime.InteropServices.GCHandle handle =
            (System.Runtime.InteropServices.GCHandle)h;
        copyHandle = (System.IntPtr)
             System.Runtime.InteropServices.GCHandle.Alloc(
                 handle.Target);
        *(System.IntPtr*)a = copyHandle;
        return a;
    }
    /// <summary>
    /// Puts the attribute into the existing handle without allocating. The slot must hold a live
    /// handle, such as one from CreateShaderHandle.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe msclr.ShaderHandle* SetShaderAttribute(msclr.ShaderHandle* a, Autodesk.Catalyst.Components.Display.Attributes.ShaderAttribute t)
    {
        System.IntPtr h = *(System.IntPtr*)a;
        System.Runtime.InteropServices.GCHandle handle =
            (System.Runtime.InteropServices.GCHandle)h;
        handle.Target = t;
        return a;
    }
    /// <summary>
    /// Casts the target back to ShaderAttribute. A null target returns null.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe Autodesk.Catalyst.Components.Display.Attributes.ShaderAttribute GetShaderAttribute(msclr.ShaderHandle* a)
    {
        System.IntPtr h = *(System.IntPtr*)a;
        System.Runtime.InteropServices.GCHandle handle =
            (System.Runtime.InteropServices.GCHandle)h;
        return (Autodesk.Catalyst.Components.Display.Attributes.ShaderAttribute)handle.Target;
    }
    internal static void InitializeFrt()
    {
        frt = yhl();
    }
    internal static void InitializeFrr()
    {
        frr = yhk();
    }
    /// <summary>
    /// Allocates 72 raw bytes and then runs wjk on them. If wjk throws, the raw block is deleted
    /// and the exception is rethrown, so the memory is not leaked. npb is written only after
    /// construction succeeds. A null allocation skips wjk and stores null in npb.
    /// </summary>
    internal static unsafe void CreateDrawManager()
    {
        Autodesk.Catalyst.Components.OGSLink.DrawManager* tm = (Autodesk.Catalyst.Components.OGSLink.DrawManager*)@new(72ul);
        Autodesk.Catalyst.Components.OGSLink.DrawManager* tn;
        try
            {
                tn = tm == null ? null : wjk(tm);
            }
        catch
            {
                delete((void*)tm);
                throw;
            }
        npb = tn;
    }
    /// <summary>
    /// Empty body: preparing the analyses context leaves pCtx untouched.
    /// </summary>
    internal static unsafe void PrepareAnalysesContext(Autodesk.Catalyst.Components.OGSLink.AnalysesAgent* a, Autodesk.Catalyst.Components.OGSLink.RenderContext* pCtx)
    {
    }
    internal static unsafe System.Guid GetHighlightShaderId(Autodesk.Catalyst.Components.OGSLink.HighlightingShaderAgent* a)
    {
        return Autodesk.Catalyst.Components.Display.Shaders.Highlight.ShaderFactory.kUniqueIdentifier;
    }
    /// <summary>
    /// Highlight agents report priority 100, while selection agents report 99 (see
    /// GetSelectionPriority).
    /// </summary>
    internal static unsafe uint GetHighlightPriority(Autodesk.Catalyst.Components.OGSLink.HighlightingShaderAgent* a)
    {
        return 100u;
    }
    internal static unsafe System.Guid GetPositioningShaderId(Autodesk.Catalyst.Components.OGSLink.PositioningShaderAgent* a)
    {
        return Autodesk.Catalyst.Components.Display.Shaders.Positioning.ShaderFactory.kUniqueIdentifier;
    }
    internal static unsafe void PreparePositioningContext(Autodesk.Catalyst.Components.OGSLink.PositioningShaderAgent* a, Autodesk.Catalyst.Components.OGSLink.RenderContext* pCtx)
    {
    }
    internal static unsafe System.Guid GetSelectionShaderId(Autodesk.Catalyst.Components.OGSLink.SelectionHighlightingShaderAgent* a)
    {
        return Autodesk.Catalyst.Components.Display.Shaders.Selection.ShaderFactory.kUniqueIdentifier;
    }
    internal static unsafe uint GetSelectionPriority(Autodesk.Catalyst.Components.OGSLink.SelectionHighlightingShaderAgent* a)
    {
        return 99u;
    }
    /// <summary>
    /// Refuses every node; pNode is never read.
    /// </summary>
    internal static unsafe OGS.Graphics.EAgentControl GetSelectionControl(Autodesk.Catalyst.Components.OGSLink.SelectionHighlightingShaderAgent* a, Autodesk.Catalyst.Components.OGSLink.IRenderNode* pNode)
    {
        return OGS.Graphics.EAgentControl.kEC_Refuse;
    }
    /// <summary>
    /// The older agent types return the same shader IDs as their newer counterparts, so both kinds
    /// select the same factory.
    /// </summary>
    internal static unsafe System.Guid GetHighlightShaderIdOld(Autodesk.Catalyst.Components.OGSLink.HighlightingShaderAgentOld* a)
    {
        return Autodesk.Catalyst.Components.Display.Shaders.Highlight.ShaderFactory.kUniqueIdentifier;
    }
    internal static unsafe System.Guid GetSelectionShaderIdOld(Autodesk.Catalyst.Components.OGSLink.SelectionHighlightingShaderAgentOld* a)
    {
        return Autodesk.Catalyst.Components.Display.Shaders.Selection.ShaderFactory.kUniqueIdentifier;
    }
    /// <summary>
    /// The native data pointer is ignored. The event always goes through the PlugIn singleton's
    /// RealisticRenderingEvents.
    /// </summary>
    internal static unsafe void OnFrameReady(void* data)
    {
        Autodesk.Catalyst.Components.Display.PlugIn.PlugIn.Instance.RealisticRenderingEvents.FireFrameReady();
    }
    internal static int GetNoFlags()
    {
        return 0;
    }
    /// <summary>
    /// GCHandle.Alloc(null) still allocates a real handle, only with a null target. The slot is
    /// therefore non-zero and can later be filled by SetVisitorList. It must be released with
    /// FreeNullHandle.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecuritySafeCritical]
    internal static unsafe msclr.NullHandle* AllocNullHandle(msclr.NullHandle* a)
    {
        System.IntPtr h = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(null);
        *(System.IntPtr*)a = h;
        return a;
    }
    [System.Diagnostics.DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeNullHandle(msclr.NullHandle* a)
    {
        System.IntPtr h = *(System.IntPtr*)a;
        System.Runtime.InteropServices.GCHandle handle =
            (System.Runtime.InteropServices.GCHandle)h;
        handle.Free();
        *(System.IntPtr*)a = System.IntPtr.Zero;
    }
    /// <summary>
    /// Stores the visitor list as the target of a handle created by AllocNullHandle, keeping the
    /// list reachable without allocating a new handle.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe msclr.NullHandle* SetVisitorList(msclr.NullHandle* a, System.Collections.Generic.List<Autodesk.Catalyst.Components.OGSLink.AttributeVisitor> t)
    {
        System.IntPtr h = *(System.IntPtr*)a;
        System.Runtime.InteropServices.GCHandle handle =
            (System.Runtime.InteropServices.GCHandle)h;
        handle.Target = t;
        return a;
    }
    /// <summary>
    /// Allocates a Normal handle that keeps the attribute alive. It must be paired with
    /// FreeShaderHandle.
    /// </summary>
    internal static unsafe msclr.ShaderHandle* CreateShaderHandle(msclr.ShaderHandle* a, Autodesk.Catalyst.Components.Display.Attributes.ShaderAttribute t)
    {
        System.IntPtr h = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(t);
        *(System.IntPtr*)a = h;
        return a;
    }
    /// <summary>
    /// Frees the shader handle and zeroes the slot, so a repeated free throws rather than releasing
    /// a reused handle.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeShaderHandle(msclr.ShaderHandle* a)
    {
        System.IntPtr h = *(System.IntPtr*)a;
        System.Runtime.InteropServices.GCHandle handle =
            (System.Runtime.InteropServices.GCHandle)h;
        handle.Free();
        *(System.IntPtr*)a = System.IntPtr.Zero;
    }
    /// <summary>
    /// The Free*Handle methods below follow the same free-then-zero sequence, each for its own slot
    /// type.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeAhaHandle(msclr.AhaHandle* a)
    {
        System.IntPtr h = *(System.IntPtr*)a;
        System.Runtime.InteropServices.GCHandle handle =
            (System.Runtime.InteropServices.GCHandle)h;
        handle.Free();
        *(System.IntPtr*)a = System.IntPtr.Zero;
    }
    [System.Diagnostics.DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeAhbHandle(msclr.AhbHandle* a)
    {
        System.IntPtr h = *(System.IntPtr*)a;
        System.Runtime.InteropServices.GCHandle handle =
            (System.Runtime.InteropServices.GCHandle)h;
        handle.Free();
        *(System.IntPtr*)a = System.IntPtr.Zero;
    }
    [System.Diagnostics.DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeAhkHandle(msclr.AhkHandle* a)
    {
        System.IntPtr h = *(System.IntPtr*)a;
        System.Runtime.InteropServices.GCHandle handle =
            (System.Runtime.InteropServices.GCHandle)h;
        handle.Free();
        *(System.IntPtr*)a = System.IntPtr.Zero;
    }
    [System.Diagnostics.DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeAhvHandle(msclr.AhvHandle* a)
    {
        System.IntPtr h = *(System.IntPtr*)a;
        System.Runtime.InteropServices.GCHandle handle =
            (System.Runtime.InteropServices.GCHandle)h;
        handle.Free();
        *(System.IntPtr*)a = System.IntPtr.Zero;
    }
    [System.Diagnostics.DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeAhwHandle(msclr.AhwHandle* a)
    {
        System.IntPtr h = *(System.IntPtr*)a;
        System.Runtime.InteropServices.GCHandle handle =
            (System.Runtime.InteropServices.GCHandle)h;
        handle.Free();
        *(System.IntPtr*)a = System.IntPtr.Zero;
    }
    /// <summary>
    /// Copy-assignment for AicHandle slots, allocating a separate handle to r's target.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe msclr.AicHandle* AssignAicHandle(msclr.AicHandle* a, msclr.AicHandle* r)
    {
        System.IntPtr h = *(System.IntPtr*)r;
        System.IntPtr copyHandle;
        System.Runtime.InteropServices.GCHandle handle =
            (System.Runtime.InteropServices.GCHandle)h;
        copyHandle = (System.IntPtr)
             System.Runtime.InteropServices.GCHandle.Alloc(
                 handle.Target);
        *(System.IntPtr*)a = copyHandle;
        return a;
    }
    /// <summary>
    /// Hands the container to tft.
    /// </summary>
    internal static unsafe void ClearAhjContainer(std.ContainerAhj* a)
    {
        tft(a);
    }
    /// <summary>
    /// Hands the container to tfu.
    /// </summary>
    internal static unsafe void ClearAifContainer(std.ContainerAif* a)
    {
        tfu(a);
    }
    /// <summary>
    /// Reinterpret casts only: a node pointer becomes a pointer to its first field.
    /// </summary>
    internal static unsafe std.NodeAix._Node** CastAixNode(std.NodeAix._Node* _Pnode)
    {
        return (std.NodeAix._Node**)_Pnode;
    }
    internal static unsafe std.NodeAiw._Node** CastAiwNode(std.NodeAiw._Node* _Pnode)
    {
        return (std.NodeAiw._Node**)_Pnode;
    }
    /// <summary>
    /// Returns the static fob; the SystemRef pointer is unused.
    /// </summary>
    internal static unsafe int GetSystemRefValue(Autodesk.Catalyst.Components.OGSLink.PlugIn.SystemRef* a)
    {
        return fob;
    }
    /// <summary>
    /// Returns the static gaf; the item pointer is unused.
    /// </summary>
    internal static unsafe int GetProxyRenderValue(Autodesk.Catalyst.Components.OGSLink.ProxyRenderItem* a)
    {
        return gaf;
    }
    /// <summary>
    /// Treats the ContainerFi as a ContainerGn before calling tjz, so the two must share a
    /// compatible layout.
    /// </summary>
    internal static unsafe void ReleaseFiContainer(std.ContainerFi* a)
    {
        tjz((std.ContainerGn*)a);
    }
    /// <summary>
    /// Scales each 0–255 channel into 0–1, computed in double. R 255 gives 1.0, G 128 about 0.502,
    /// and B 0 gives 0. Alpha is dropped, and offset is not used.
    /// </summary>
    internal static unsafe OGS.NativeBlock* SetColorFromRgb(OGS.NativeBlock* a, ref System.Drawing.Color @in, int offset)
    {
        {
            System.Drawing.Color in0 = @in;
            yuk(a, (float)(in0.R / 255.0), (float)(in0.G / 255.0), (float)(in0.B / 255.0));
        }
        return a;
    }
    internal static void InitializeGfi()
    {
        gfi = yhl();
    }
    internal static void InitializeGfg()
    {
        gfg = yhk();
    }
    /// <summary>
    /// Each channel becomes factor*B + (1-factor)*A. Factor 0 returns colorA and factor 1 returns
    /// colorB. With A = 0.2, B = 1.0 and factor 0.25, the result is 0.25*1.0 + 0.75*0.2 = 0.4.
    /// Factors outside 0–1 are not clamped and extrapolate. All six reads happen before yuk runs,
    /// so a may be the same block as colorA or colorB.
    /// </summary>
    internal static unsafe OGS.NativeBlock* LerpColor(OGS.NativeBlock* a, OGS.NativeBlock* colorA, OGS.NativeBlock* colorB, float factor)
    {
        float weightA = (float)(1.0 - factor);
        yuk(a, (float)((double)factor * *zip((OGS.ColorBuffer*)colorB, 0) +
                    ((double)weightA * *zip((OGS.ColorBuffer*)colorA, 0))), (float)((double)factor * *zip((OGS.ColorBuffer*)colorB, 1) +
                         ((double)weightA *
                          *zip((OGS.ColorBuffer*)colorA, 1))), (float)((double)factor *
                                  *zip((OGS.ColorBuffer*)colorB, 2) + ((double)weightA * *zip((OGS.ColorBuffer*)colorA, 2))));
        return a;
    }
    /// <summary>
    /// Maps the six listed modes one to one. Any other input value falls through the switch and
    /// returns default(ETextureAddress), which is that enum's zero value.
    /// </summary>
    internal static OGS.Objects.ETextureAddress ToTextureAddressMode(Autodesk.Catalyst.Components.Interfaces.Display.TextureAddress textureAddress)
    {
        OGS.Objects.ETextureAddress unknown = default(OGS.Objects.ETextureAddress);
        switch (textureAddress)
            {
            case Autodesk.Catalyst.Components.Interfaces.Display.TextureAddress.Wrap:
                {
                    unknown = OGS.Objects.ETextureAddress.kETA_Address_WRAP;
                    break;
                }

            case Autodesk.Catalyst.Components.Interfaces.Display.TextureAddress.Mirror:
                {
                    unknown = OGS.Objects.ETextureAddress.kETA_Address_MIRROR;
                    break;
                }

            case Autodesk.Catalyst.Components.Interfaces.Display.TextureAddress.Clamp:
                {
                    unknown = OGS.Objects.ETextureAddress.kETA_Address_CLAMP;
                    break;
                }

            case Autodesk.Catalyst.Components.Interfaces.Display.TextureAddress.Border:
                {
                    unknown = OGS.Objects.ETextureAddress.kETA_Address_BORDER;
                    break;
                }

            case Autodesk.Catalyst.Components.Interfaces.Display.TextureAddress.MirrorOnce:
                {
                    unknown = OGS.Objects.ETextureAddress.kETA_Address_MIRRORONCE;
                    break;
                }

            case Autodesk.Catalyst.Components.Interfaces.Display.TextureAddress.Decal:
                {
                    unknown = OGS.Objects.ETextureAddress.kETA_Address_DECAL;
                    break;
                }
            }
        return unknown;
    }
    /// <summary>
    /// Uses exact equality and tests z, then y, then x, so the first axis at ±1 wins. (0, 1, 1)
    /// gives PositiveY. A tilted vector such as (0, 0.7071, 0.7071), or any vector without an exact
    /// ±1 component, falls back to PositiveZ.
    /// </summary>
    internal static Autodesk.Catalyst.Components.OGSLink.FloorEffectsUtility.PlaneOrientation GetPlaneOrientation(Autodesk.Catalyst.Components.Core.Math.Vector3d up)
    {
        if (up.z == 1)
            {
                return Autodesk.Catalyst.Components.OGSLink.FloorEffectsUtility.PlaneOrientation.PositiveZ;
            }
        if (up.z == -1)
            {
                return Autodesk.Catalyst.Components.OGSLink.FloorEffectsUtility.PlaneOrientation.NegativeZ;
            }
        if (up.y == 1)
            {
                return Autodesk.Catalyst.Components.OGSLink.FloorEffectsUtility.PlaneOrientation.PositiveY;
            }
        if (up.y == -1)
            {
                return Autodesk.Catalyst.Components.OGSLink.FloorEffectsUtility.PlaneOrientation.NegativeY;
            }
        if (up.x == 1)
            {
                return Autodesk.Catalyst.Components.OGSLink.FloorEffectsUtility.PlaneOrientation.PositiveX;
            }
        return up.x == -1 ? Autodesk.Catalyst.Components.OGSLink.FloorEffectsUtility.PlaneOrientation.NegativeX : Autodesk.Catalyst.Components.OGSLink.FloorEffectsUtility.PlaneOrientation.PositiveZ;
    }
    /// <summary>
    /// Passes both pointers straight through to the Renderer's static handler.
    /// </summary>
    internal static unsafe void HandleDeviceLost(void* pData, OGS.Devices.AVirtualDevice* pDevice)
    {
        Autodesk.Catalyst.Components.OGSLink.Renderer.Renderer._HandleDeviceLost(pData, pDevice);
    }
    /// <summary>
    /// Caches ln 2 in gei the first time it is needed, using bit 0 of gej to record that the cache
    /// is filled. RoundUpToPowerOfTwo shares the same cache. LogBase2(8) = ln 8 / ln 2 = 3. Zero
    /// gives negative infinity and negative inputs give NaN, as with Math.Log.
    /// </summary>
    internal static double LogBase2(double value)
    {
        if ((gej & 1u) == 0u)
            {
                gej = gej | 1u;
                gei = System.Math.Log(2.0);
            }
        return System.Math.Log(value) / gei;
    }
    /// <summary>
    /// Leaves *value alone when its base-2 log is whole. Otherwise it writes the next power of two:
    /// 100 gives log 6.64, which truncates to 6, so 2^7 = 128 is written. 64 gives exactly 6 and is
    /// kept. 1 gives 0 and is kept.
    /// </summary>
    internal static unsafe void RoundUpToPowerOfTwo(int* value)
    {
        double current = *value;
        if ((gej & 1u) == 0u)
            {
                gej = gej | 1u;
                gei = System.Math.Log(2.0);
            }
        double exponent = System.Math.Log(current) / gei;
        int wholeExponent = (int)exponent;
        if (exponent != wholeExponent)
            {
                *value = (int)PowerByInteger(2.0, wholeExponent + 1);
            }
    }
    /// <summary>
    /// Sets the target of the existing renderer handle in place; the slot must already hold a live
    /// handle.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe msclr.RendererHandle* AssignRendererHandle(msclr.RendererHandle* a, Autodesk.Catalyst.Components.OGSLink.Renderer.Renderer t)
    {
        System.IntPtr h = *(System.IntPtr*)a;
        System.Runtime.InteropServices.GCHandle handle =
            (System.Runtime.InteropServices.GCHandle)h;
        handle.Target = t;
        return a;
    }
    /// <summary>
    /// Allocates a Normal handle for the scene, to be released with FreeSceneHandle.
    /// </summary>
    internal static unsafe msclr.SceneHandle* AllocSceneHandle(msclr.SceneHandle* a, Autodesk.Catalyst.Components.Display.Scene.Scene t)
    {
        System.IntPtr h = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(t);
        *(System.IntPtr*)a = h;
        return a;
    }
    /// <summary>
    /// Frees the scene handle and zeroes the slot, so a repeated free throws.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeSceneHandle(msclr.SceneHandle* a)
    {
        System.IntPtr h = *(System.IntPtr*)a;
        System.Runtime.InteropServices.GCHandle handle =
            (System.Runtime.InteropServices.GCHandle)h;
        handle.Free();
        *(System.IntPtr*)a = System.IntPtr.Zero;
    }
    /// <summary>
    /// Allocates a Normal handle that keeps the background visitor alive.
    /// </summary>
    internal static unsafe msclr.BackgroundVisitorHandle* AllocVisitorHandle(msclr.BackgroundVisitorHandle* a, Autodesk.Catalyst.Components.OGSLink.BackgroundVisitor t)
    {
        System.IntPtr h = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(t);
        *(System.IntPtr*)a = h;
        return a;
    }
    internal static unsafe std._Container_proxy* GetContainerProxy(std._Container_proxy* _Arg)
    {
        return _Arg;
    }
    /// <summary>
    /// Exponentiation by squaring over the bits of |_Y|, from low to high. For 3^5 (binary 101):
    /// bit 1 gives result 3 and _X becomes 9; bit 0 leaves result at 3 and _X becomes 81; bit 1
    /// gives 243. _Y = 0 returns 1, and a negative _Y returns the reciprocal, so 2^-3 = 1/8. In an
    /// unchecked context, int.MinValue still casts to the magnitude 2147483648.
    /// </summary>
    internal static double PowerByInteger(double _X, int _Y)
    {
        uint exponentBits = (uint)(_Y < 0 ? -_Y : _Y);
        double result = 1;
        while (true)
            {
                if ((exponentBits & 1) != 0)
                    {
                        result *= _X;
                    }
                exponentBits = exponentBits >> 1;
                if (exponentBits == 0)
                    {
                        break;
                    }
                _X *= _X;
            }
        return _Y < 0 ? 1 / result : result;
    }
    /// <summary>
    /// Integer-exponent overload that forwards to PowerByInteger.
    /// </summary>
    internal static double pow(double _X, int _Y)
    {
        return PowerByInteger(_X, _Y);
    }
    internal static void InitializeGhp()
    {
        ghp = yhl();
    }
    internal static void InitializeGhn()
    {
        ghn = yhk();
    }
    /// <summary>
    /// Allocates the handle that SetScalableTarget later retargets and FreeScalableHandle releases.
    /// </summary>
    internal static unsafe msclr.ScalableTargetHandle* AllocScalableHandle(msclr.ScalableTargetHandle* a, Autodesk.Catalyst.Components.Interfaces.Display.IScalable2DTarget t)
    {
        System.IntPtr h = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(t);
        *(System.IntPtr*)a = h;
        return a;
    }
    internal static void InitializeHjz()
    {
        hjz = yhl();
    }
    internal static void InitializeHjx()
    {
        hjx = yhk();
    }
    /// <summary>
    /// The count lives in the record's first four bytes. The method writes count+1 back and returns
    /// it, so a record starting at 0 returns 1.
    /// </summary>
    internal static unsafe int IncrementRefCount(Autodesk.Catalyst.Components.OGSLink.ShaderAgentRecord* a)
    {
        int count = *(int*)a;
        *(int*)a = count + 1;
        return *(int*)a;
    }
    /// <summary>
    /// Always runs the zmy teardown. Bit 0 of b decides whether the memory is also deleted: b = 1
    /// tears down and frees, b = 0 only tears down. The returned pointer is invalid whenever it was
    /// freed.
    /// </summary>
    internal static unsafe void* DestroyTsObject(std.ObjectTs* a, uint b)
    {
        zmy((std.BaseUs*)a);
        if ((b & 1) != 0)
            {
                delete((void*)a);
            }
        return a;
    }
    /// <summary>
    /// Same flag rule as DestroyTsObject, with zne as the teardown step.
    /// </summary>
    internal static unsafe void* DestroyYbObject(std.ObjectYb* a, uint b)
    {
        zne((std.BaseAmt*)a);
        if ((b & 1) != 0)
            {
                delete((void*)a);
            }
        return a;
    }
    /// <summary>
    /// Same flag rule, with znk as the teardown step.
    /// </summary>
    internal static unsafe void* DestroyTtObject(std.ObjectTt* a, uint b)
    {
        znk((std.BaseVb*)a);
        if ((b & 1) != 0)
            {
                delete((void*)a);
            }
        return a;
    }
    /// <summary>
    /// Same flag rule, with zno as the teardown step.
    /// </summary>
    internal static unsafe void* DestroyTuObject(std.ObjectTu* a, uint b)
    {
        zno((std.BaseVc*)a);
        if ((b & 1) != 0)
            {
                delete((void*)a);
            }
        return a;
    }
    /// <summary>
    /// Same effect as DestroyTsObject with b = 0: zmy runs and the memory stays allocated.
    /// </summary>
    internal static unsafe void ResetTsObject(std.ObjectTs* a)
    {
        zmy((std.BaseUs*)a);
    }
}
