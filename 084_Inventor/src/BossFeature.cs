/*
 * Declares a dispatch-only COM interface for a boss feature, so every member is reached through
 * IDispatch by its DispId rather than by its position in the interface. Read-only properties
 * return the feature's context: application, parent definition, attribute sets, faces, bodies,
 * dimensions, parameters and participants. Read-write properties switch state such as name,
 * suppression, adaptivity, sharing and input consumption. Methods delete the feature and set its
 * render style, suppression condition, end-of-part position and affected bodies. The interface
 * declares no fields, so each call goes to the COM object behind the runtime wrapper.
 */
namespace Inventor;

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;


/// <summary>
/// The Guid is what a cast or QueryInterface on the COM object looks for, so it must stay as
/// declared. InterfaceType 2 is InterfaceIsIDispatch, and TypeLibType 4096 is the FDispatchable
/// flag.
/// </summary>
[Guid("16dc54d8-5357-4ecc-9eb5-e4bdd7db287c")]
[InterfaceType((short)2)]
[TypeLibType((short)4096)]
[ComImport()]
public interface BossFeature
{
    /// <summary>
    /// On each property, the DispId on the property and the one on each accessor are the same
    /// number. The server resolves a call by that number, so renaming a member does not change
    /// which call is made.
    /// </summary>
    [DispId(0x7f000003)]
    ObjectTypeEnum Type
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(0x7f000003)]
        get;
    }
    
    [DispId(0x7f000001)]
    Application Application
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(0x7f000001)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
    }
    
    /// <summary>
    /// The returned definition comes back as a COM interface pointer wrapped for managed use, as
    /// the Interface marshalling on the getter states.
    /// </summary>
    [DispId(0x7f000002)]
    ComponentDefinition Parent
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(0x7f000002)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
    }
    
    [DispId(0x7f000014)]
    AttributeSets AttributeSets
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(0x7f000014)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
    }
    
    /// <summary>
    /// Name is marshalled as a BSTR in both directions, so the getter returns a new managed string
    /// and the setter passes the value in only.
    /// </summary>
    [DispId(0x05000101)]
    string Name
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(0x05000101)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get;
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(0x05000101)]
        [param: In, MarshalAs(UnmanagedType.BStr)]
        set;
    }
    
    [DispId(0x05000102)]
    HealthStatusEnum HealthStatus
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(0x05000102)]
        get;
    }
    
    [DispId(0x05000105)]
    bool Adaptive
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(0x05000105)]
        get;
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(0x05000105)]
        [param: In]
        set;
    }
    
    /// <summary>
    /// All three retain flags default to false, so Delete() with no arguments asks to retain none
    /// of them. C# places default values at each call site, so changing them here affects only
    /// callers that are compiled again.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
    [DispId(0x05000103)]
    void Delete(
        [In]
        bool RetainConsumedSketches = false,
        [In]
        bool RetainDependentFeaturesAndSketches = false,
        [In]
        bool RetainDependentWorkFeatures = false);
    
    [DispId(0x05000104)]
    Box RangeBox
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(0x05000104)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
    }
    
    [DispId(0x05000106)]
    Faces Faces
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(0x05000106)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
    }
    
    /// <summary>
    /// TypeLibFunc 0x40 is the FHidden flag, which hides this getter from type-library browsers.
    /// The getter can still be called through its DispId.
    /// </summary>
    [DispId(0x05000109)]
    SurfaceBody SurfaceBody
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(0x05000109)]
        [TypeLibFunc((short)0x40)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
    }
    
    [DispId(0x0500010a)]
    bool Suppressed
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(0x0500010a)]
        get;
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(0x0500010a)]
        [param: In]
        set;
    }
    
    /// <summary>
    /// Two results come back from one call: the style as the return value and a StyleSourceTypeEnum
    /// through the out parameter.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
    [DispId(0x0500010b)]
    [return: MarshalAs(UnmanagedType.Interface)]
    RenderStyle GetRenderStyle(
        out StyleSourceTypeEnum StyleSourceType);
    
    /// <summary>
    /// RenderStyle is an object marshalled as a VARIANT and marked Optional, so callers may leave
    /// it out.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
    [DispId(0x0500010d)]
    void SetRenderStyle(
        [In] StyleSourceTypeEnum StyleSourceType,
        [In, Optional, MarshalAs(UnmanagedType.Struct)]
        object RenderStyle);
    
    /// <summary>
    /// ReferenceKey is passed as an in/out SAFEARRAY, so the caller supplies an array variable and
    /// reads the key from that same variable afterwards. KeyContext defaults to 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
    [DispId(0x7f000016)]
    void GetReferenceKey(
        [In, Out]
        ref Array ReferenceKey,
        [In]
        int KeyContext = 0);
    
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
    [DispId(0x7f000028)]
    void SetEndOfPart(
        [In] bool Before);
    
    [DispId(0x0500010e)]
    ComponentOccurrencesEnumerator Participants
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(0x0500010e)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
    }
    
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
    [DispId(0x0500010f)]
    void RemoveParticipant(
        [In, MarshalAs(UnmanagedType.Interface)]
        ComponentOccurrence Occurrence);
    
    [DispId(0x05000110)]
    ParametersEnumerator Parameters
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(0x05000110)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
    }
    
    [DispId(0x05000111)]
    bool Shared
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(0x05000111)]
        get;
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(0x05000111)]
        [param: In]
        set;
    }
    
    /// <summary>
    /// Returns a bool and also fills the parameter, comparison type and expression. The expression
    /// comes back as a VARIANT in an object, so callers must cast it themselves.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
    [DispId(0x05000112)]
    bool GetSuppressionCondition(
        [MarshalAs(UnmanagedType.Interface)]
        out Parameter Parameter,
        out ComparisonTypeEnum ComparisonType,
        [MarshalAs(UnmanagedType.Struct)]
        out object Expression);
    
    /// <summary>
    /// Takes the same three pieces that GetSuppressionCondition reports, with the expression again
    /// sent as a VARIANT.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
    [DispId(0x05000113)]
    void SetSuppressionCondition(
        [In, MarshalAs(UnmanagedType.Interface)]
        Parameter Parameter,
        [In]
        ComparisonTypeEnum ComparisonType,
        [In, MarshalAs(UnmanagedType.Struct)]
        object Expression);
    
    [DispId(0x05000114)]
    bool ConsumeInputs
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(0x05000114)]
        get;
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(0x05000114)]
        [param: In]
        set;
    }
    
    [DispId(0x05000115)]
    bool IsOwnedByFeature
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(0x05000115)]
        get;
    }
    
    /// <summary>
    /// OwnedBy is typed as PartFeature and sits next to IsOwnedByFeature; the code here does not
    /// link the two values.
    /// </summary>
    [DispId(0x05000116)]
    PartFeature OwnedBy
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(0x05000116)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
    }
    
    [DispId(0x05000117)]
    FeatureDimensions FeatureDimensions
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(0x05000117)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
    }
    
    [DispId(0x05000118)]
    SurfaceBodies SurfaceBodies
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(0x05000118)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
    }
    
    /// <summary>
    /// Bodies is handed over as a single ObjectCollection interface pointer rather than as an
    /// array.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
    [DispId(0x05000119)]
    void SetAffectedBodies(
        [In, MarshalAs(UnmanagedType.Interface)]
        ObjectCollection Bodies);
}
