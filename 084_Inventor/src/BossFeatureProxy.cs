/*
 * Declares a second dispatch-only COM interface with its own Guid. It carries the same members,
 * with the same DispIds, as the BossFeature interface above, and adds two more. NativeObject
 * returns a BossFeature, which connects the two interfaces. ContainingOccurrence returns a
 * ComponentOccurrence. As with BossFeature, the interface has no fields, and every property read,
 * property write or method call is dispatched by DispId to the COM object behind the wrapper.
 */
namespace Inventor;

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;


/// <summary>
/// The Guid differs from BossFeature's, so an object cast to this interface is matched on this Guid
/// alone. Sharing member names with BossFeature does not make the two interfaces interchangeable in
/// a cast.
/// </summary>
[Guid("c7eaa071-3efa-4d2f-87bd-c41aba98c678")]
[InterfaceType((short)2)]
[TypeLibType((short)4096)]
[ComImport()]
public interface BossFeatureProxy
{
    /// <summary>
    /// The members from here through SetAffectedBodies repeat BossFeature's with identical DispIds.
    /// A change to a DispId in one interface would need the same change in the other for matching
    /// calls to stay aligned.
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
    /// Like BossFeature.Name, this is a BSTR property that is read and written through one DispId.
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
    /// The default parameter values match BossFeature.Delete. Callers that pass nothing retain no
    /// consumed sketches, dependent features or work features.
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
    /// Carries the same FHidden TypeLibFunc flag as the BossFeature getter.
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
    
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
    [DispId(0x0500010b)]
    [return: MarshalAs(UnmanagedType.Interface)]
    RenderStyle GetRenderStyle(
        out StyleSourceTypeEnum StyleSourceType);
    
    /// <summary>
    /// The optional RenderStyle VARIANT may be left out, just as in BossFeature.SetRenderStyle.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
    [DispId(0x0500010d)]
    void SetRenderStyle(
        [In] StyleSourceTypeEnum StyleSourceType,
        [In, Optional, MarshalAs(UnmanagedType.Struct)]
        object RenderStyle);
    
    /// <summary>
    /// The ReferenceKey array is in/out, so the result is read from the caller's own variable after
    /// the call. KeyContext defaults to 0 when not given.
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
    /// The bool return and the three out values come back together in one dispatch call, with the
    /// expression as a VARIANT in an object.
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
    /// Sets all three parts of the condition in one call.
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
    /// Takes one ObjectCollection interface pointer for the bodies.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
    [DispId(0x05000119)]
    void SetAffectedBodies(
        [In, MarshalAs(UnmanagedType.Interface)]
        ObjectCollection Bodies);
    
    /// <summary>
    /// NativeObject is the only member here typed as BossFeature. Its DispId lies outside the range
    /// used by the shared members, so it does not clash with any of them.
    /// </summary>
    [DispId(0x04001431)]
    BossFeature NativeObject
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(0x04001431)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
    }
    
    /// <summary>
    /// Returns the ComponentOccurrence linked to this object. The value is marshalled as an
    /// interface pointer, like the other object-valued getters in this interface.
    /// </summary>
    [DispId(0x04001433)]
    ComponentOccurrence ContainingOccurrence
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(0x04001433)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
    }
}
