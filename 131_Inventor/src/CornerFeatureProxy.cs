/*
 * Declares a second dispatch-only COM interface with its own GUID and no managed implementation.
 * It repeats CornerFeature's member list with the same names, types, parameter marshalling and
 * DispIds, so the same late-bound calls work against either kind of object. The two are unrelated
 * .NET types with no inheritance between them, so a value typed as one needs an explicit cast to
 * be used as the other. The members still move from this object to related interfaces and change
 * server state through its setters and methods.
 */
namespace Inventor {
    using System;
    
    
    /// <summary>
    /// This GUID is different from CornerFeature's, and that is the only identity COM sees for the
    /// interface. InterfaceType 2 (InterfaceIsIDispatch) together with TypeLibType 4096
    /// (FDispatchable) means members resolve by DispId at call time. The order of the attributes
    /// has no effect.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4096)))]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.GuidAttribute("64868FC5-AFD9-4602-A5D5-02D93B65BB05")]
    public interface CornerFeatureProxy {
        
        /// <summary>
        /// Same DispId as CornerFeature.Type, placed on both the property and its getter. A
        /// dispatch call uses the accessor's number, so the two must match.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2130706435)]
        Inventor.ObjectTypeEnum Type {
            [System.Runtime.InteropServices.DispIdAttribute(2130706435)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Returns the Application object as a wrapped COM interface pointer
        /// (UnmanagedType.Interface). There is no setter.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2130706433)]
        Inventor.Application Application {
            [System.Runtime.InteropServices.DispIdAttribute(2130706433)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only, typed as the ComponentDefinition interface, so a caller that needs a more
        /// specific definition casts the returned wrapper.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2130706434)]
        Inventor.ComponentDefinition Parent {
            [System.Runtime.InteropServices.DispIdAttribute(2130706434)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only. Changes are made through the returned AttributeSets object, not through this
        /// interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2130706452)]
        Inventor.AttributeSets AttributeSets {
            [System.Runtime.InteropServices.DispIdAttribute(2130706452)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Name travels as a BSTR in both directions. The setter is In only, so assignment pushes
        /// text to the server and reads nothing back.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(83886849)]
        string Name {
            [System.Runtime.InteropServices.DispIdAttribute(83886849)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(83886849)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// A value computed by the server with no setter declared, so managed code can only read
        /// it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(83886850)]
        Inventor.HealthStatusEnum HealthStatus {
            [System.Runtime.InteropServices.DispIdAttribute(83886850)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// A readable and writable bool, carried in a VARIANT over IDispatch and shared under one
        /// DispId by both accessors.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(83886853)]
        bool Adaptive {
            [System.Runtime.InteropServices.DispIdAttribute(83886853)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(83886853)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// Three optional retain flags, each defaulting to false. Delete() sends false, false,
        /// false, and named arguments let a caller set any one flag alone.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(83886851)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Delete([System.Runtime.InteropServices.In()] bool RetainConsumedSketches = false, [System.Runtime.InteropServices.In()] bool RetainDependentFeaturesAndSketches = false, [System.Runtime.InteropServices.In()] bool RetainDependentWorkFeatures = false);
        
        /// <summary>
        /// Read-only Box interface. Each read is a fresh dispatch call to the server.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(83886852)]
        Inventor.Box RangeBox {
            [System.Runtime.InteropServices.DispIdAttribute(83886852)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only Faces collection interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(83886854)]
        Inventor.Faces Faces {
            [System.Runtime.InteropServices.DispIdAttribute(83886854)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only SurfaceBody interface pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(83886857)]
        Inventor.SurfaceBody SurfaceBody {
            [System.Runtime.InteropServices.DispIdAttribute(83886857)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Getter and setter share one DispId. Setting it asks the server to change state, and the
        /// server may refuse through the COM call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(83886858)]
        bool Suppressed {
            [System.Runtime.InteropServices.DispIdAttribute(83886858)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(83886858)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// Returns the RenderStyle interface and fills StyleSourceType through an out parameter in
        /// the same call. Both are needed to restore a setting later with SetRenderStyle.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(83886859)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Inventor.RenderStyle GetRenderStyle(out Inventor.StyleSourceTypeEnum StyleSourceType);
        
        /// <summary>
        /// RenderStyle is an optional VARIANT (object marshalled as Struct) with no declared
        /// default. Leaving it out sends a missing-argument marker, and its runtime type decides
        /// what the server receives.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(83886861)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetRenderStyle([System.Runtime.InteropServices.In()] Inventor.StyleSourceTypeEnum StyleSourceType, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Optional()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object RenderStyle);
        
        /// <summary>
        /// The byte array is passed by ref with In and Out, so the server replaces the caller's
        /// variable with the key bytes. KeyContext sends 0 when omitted.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2130706454)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetReferenceKey([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] ref byte[] ReferenceKey, [System.Runtime.InteropServices.In()] int KeyContext = 0);
        
        /// <summary>
        /// Sends a single In bool. Any effect happens entirely on the server.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2130706472)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetEndOfPart([System.Runtime.InteropServices.In()] bool Before);
        
        /// <summary>
        /// Read-only ComponentOccurrencesEnumerator interface pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(83886862)]
        Inventor.ComponentOccurrencesEnumerator Participants {
            [System.Runtime.InteropServices.DispIdAttribute(83886862)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The argument is marshalled as an In interface pointer, so it has to be a COM-backed
        /// ComponentOccurrence that the server can match.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(83886863)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoveParticipant([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Inventor.ComponentOccurrence Occurrence);
        
        /// <summary>
        /// Read-only ParametersEnumerator interface pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(83886864)]
        Inventor.ParametersEnumerator Parameters {
            [System.Runtime.InteropServices.DispIdAttribute(83886864)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// A get/set bool on one DispId, with an In-only setter.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(83886865)]
        bool Shared {
            [System.Runtime.InteropServices.DispIdAttribute(83886865)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(83886865)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// Returns a bool and writes three outs: a Parameter interface, a comparison enum and an
        /// untyped VARIANT Expression. Expression's runtime type has to be checked before use.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(83886866)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool GetSuppressionCondition([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out Inventor.Parameter Parameter, out Inventor.ComparisonTypeEnum ComparisonType, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] out object Expression);
        
        /// <summary>
        /// The parameter order and marshalling match GetSuppressionCondition's outs, all In only,
        /// so values read there can be passed back as they are.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(83886867)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetSuppressionCondition([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Inventor.Parameter Parameter, [System.Runtime.InteropServices.In()] Inventor.ComparisonTypeEnum ComparisonType, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Expression);
        
        /// <summary>
        /// A settable bool, sent one way to the server by the In-only setter.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(83886868)]
        bool ConsumeInputs {
            [System.Runtime.InteropServices.DispIdAttribute(83886868)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(83886868)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// Read-only bool with no setter, so only the server changes its value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(83886869)]
        bool IsOwnedByFeature {
            [System.Runtime.InteropServices.DispIdAttribute(83886869)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only PartFeature interface pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(83886870)]
        Inventor.PartFeature OwnedBy {
            [System.Runtime.InteropServices.DispIdAttribute(83886870)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only FeatureDimensions collection interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(83886871)]
        Inventor.FeatureDimensions FeatureDimensions {
            [System.Runtime.InteropServices.DispIdAttribute(83886871)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only CornerDefinition interface on the same DispId as in CornerFeature. With no
        /// setter, changes go through the returned object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(150996993)]
        Inventor.CornerDefinition Definition {
            [System.Runtime.InteropServices.DispIdAttribute(150996993)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
}
