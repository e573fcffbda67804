/*
 * Declares a COM-imported interface with no managed body: a runtime callable wrapper forwards each
 * property accessor and method to an unmanaged COM object. The interface is dispatch-only, so the
 * runtime finds each member through IDispatch by the number in its DispId attribute, not by its
 * position in the declaration. Most properties hand back further interfaces from the same
 * namespace, such as the application, the parent definition, faces, body, parameters and
 * definition, which lets a caller move from this object to related ones. Setters and the Delete,
 * Set… and RemoveParticipant methods change the server-side object, and the Get…/Set… method pairs
 * use matching parameter lists.
 */
namespace Inventor {
    using System;
    
    
    /// <summary>
    /// The GUID is the identity COM uses for this interface, so it must stay as written.
    /// InterfaceType 2 is ComInterfaceType.InterfaceIsIDispatch, so calls go through
    /// IDispatch::Invoke with the DispIds below rather than through vtable slots. TypeLibType 4096
    /// is TypeLibTypeFlags.FDispatchable. Reordering members is therefore harmless, but changing a
    /// DispId makes that member resolve to something else on the server, or to nothing.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("7DBA9100-AFA9-407A-A91C-A9CC7A079565")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4096)))]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(((short)(2)))]
    public interface CornerFeature {
        
        /// <summary>
        /// Read-only. The getter repeats the property's DispId because the accessor's DispId is the
        /// one the dispatch call uses, so the two must stay equal in every member below.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2130706435)]
        Inventor.ObjectTypeEnum Type {
            [System.Runtime.InteropServices.DispIdAttribute(2130706435)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only. UnmanagedType.Interface on the return means the server's answer arrives as a
        /// COM interface pointer wrapped for managed use, and it can be cast to other interfaces
        /// the object supports.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2130706433)]
        Inventor.Application Application {
            [System.Runtime.InteropServices.DispIdAttribute(2130706433)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only, returning the ComponentDefinition interface as an interface pointer. No
        /// setter is declared, so the object cannot be moved to another parent through this member.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2130706434)]
        Inventor.ComponentDefinition Parent {
            [System.Runtime.InteropServices.DispIdAttribute(2130706434)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only. The returned AttributeSets object is itself a COM interface, so changes go
        /// through its own members and not through a setter here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2130706452)]
        Inventor.AttributeSets AttributeSets {
            [System.Runtime.InteropServices.DispIdAttribute(2130706452)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Both directions marshal the string as a BSTR. The setter's In attribute makes the value
        /// travel only from caller to server, so assigning Name sends the new text and nothing is
        /// copied back.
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
        /// Read-only enum value computed by the server. No setter is declared, so it can only be
        /// observed, never assigned, from managed code.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(83886850)]
        Inventor.HealthStatusEnum HealthStatus {
            [System.Runtime.InteropServices.DispIdAttribute(83886850)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// A get/set pair on one DispId. Over IDispatch the bool travels inside a VARIANT, and the
        /// setter's In attribute keeps the value one-way.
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
        /// All three flags are optional and default to false, so Delete() with no arguments sends
        /// false for every retain option. Each flag can be set independently, for example
        /// Delete(true) sets only the first one and leaves the other two false.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(83886851)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Delete([System.Runtime.InteropServices.In()] bool RetainConsumedSketches = false, [System.Runtime.InteropServices.In()] bool RetainDependentFeaturesAndSketches = false, [System.Runtime.InteropServices.In()] bool RetainDependentWorkFeatures = false);
        
        /// <summary>
        /// Read-only, returning a Box interface pointer that the server produces. Calling it again
        /// asks the server again.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(83886852)]
        Inventor.Box RangeBox {
            [System.Runtime.InteropServices.DispIdAttribute(83886852)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only, returning a Faces collection interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(83886854)]
        Inventor.Faces Faces {
            [System.Runtime.InteropServices.DispIdAttribute(83886854)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only, returning a SurfaceBody interface pointer from the server.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(83886857)]
        Inventor.SurfaceBody SurfaceBody {
            [System.Runtime.InteropServices.DispIdAttribute(83886857)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// A settable flag on one DispId shared by getter and setter. Writing it asks the server to
        /// change the object's state, and the server may reject the change.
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
        /// One call returns two values: the RenderStyle interface as the result and a
        /// StyleSourceTypeEnum through the out parameter. A caller needs both to reproduce the
        /// current setting with SetRenderStyle.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(83886859)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Inventor.RenderStyle GetRenderStyle(out Inventor.StyleSourceTypeEnum StyleSourceType);
        
        /// <summary>
        /// RenderStyle is typed object, marshalled as Struct (a VARIANT) and marked Optional with
        /// no default. A caller can leave it out and the call then carries a missing-argument
        /// VARIANT, or pass a value whose runtime type the server decides how to accept.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(83886861)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetRenderStyle([System.Runtime.InteropServices.In()] Inventor.StyleSourceTypeEnum StyleSourceType, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Optional()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object RenderStyle);
        
        /// <summary>
        /// ReferenceKey is passed by ref with both In and Out, so the caller supplies an array
        /// variable and the server writes the key bytes back into that same variable. KeyContext is
        /// optional and sends 0 when omitted.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2130706454)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetReferenceKey([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] ref byte[] ReferenceKey, [System.Runtime.InteropServices.In()] int KeyContext = 0);
        
        /// <summary>
        /// Takes one In bool and returns nothing. The whole effect happens on the server side, so
        /// the call reports failure only through the COM call itself.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2130706472)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetEndOfPart([System.Runtime.InteropServices.In()] bool Before);
        
        /// <summary>
        /// Read-only, returning a ComponentOccurrencesEnumerator interface pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(83886862)]
        Inventor.ComponentOccurrencesEnumerator Participants {
            [System.Runtime.InteropServices.DispIdAttribute(83886862)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The occurrence goes in as a COM interface pointer (UnmanagedType.Interface, In only), so
        /// the argument must be a COM-backed ComponentOccurrence object that the server can
        /// recognise.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(83886863)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoveParticipant([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Inventor.ComponentOccurrence Occurrence);
        
        /// <summary>
        /// Read-only, returning a ParametersEnumerator interface pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(83886864)]
        Inventor.ParametersEnumerator Parameters {
            [System.Runtime.InteropServices.DispIdAttribute(83886864)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// A get/set bool pair on a single DispId. As with the other setters, the In attribute
        /// makes assignment one-way.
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
        /// Returns a bool and three out values: a Parameter interface, a ComparisonTypeEnum and an
        /// Expression typed object (a VARIANT). A caller must check the runtime type of Expression
        /// before using it, because the signature fixes no concrete type.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(83886866)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool GetSuppressionCondition([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out Inventor.Parameter Parameter, out Inventor.ComparisonTypeEnum ComparisonType, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] out object Expression);
        
        /// <summary>
        /// Takes the same three values as GetSuppressionCondition's out parameters, in the same
        /// order and with the same marshalling, all In only. Values read from the getter can
        /// therefore be passed straight back.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(83886867)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetSuppressionCondition([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Inventor.Parameter Parameter, [System.Runtime.InteropServices.In()] Inventor.ComparisonTypeEnum ComparisonType, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Expression);
        
        /// <summary>
        /// A get/set bool pair, with the In-only setter sending the new value to the server.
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
        /// Read-only bool. It has no setter, so its value is changed only by the server.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(83886869)]
        bool IsOwnedByFeature {
            [System.Runtime.InteropServices.DispIdAttribute(83886869)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only, returning a PartFeature interface pointer from the server.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(83886870)]
        Inventor.PartFeature OwnedBy {
            [System.Runtime.InteropServices.DispIdAttribute(83886870)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only, returning a FeatureDimensions collection interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(83886871)]
        Inventor.FeatureDimensions FeatureDimensions {
            [System.Runtime.InteropServices.DispIdAttribute(83886871)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only, returning a CornerDefinition interface pointer. No setter is declared, so any
        /// change has to go through the members of the returned object.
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
