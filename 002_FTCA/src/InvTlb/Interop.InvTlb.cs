/*
 * Gives managed names to native C++ classes. Every struct here is internal, exactly 8 bytes,
 * 8-byte aligned through a single private long, and marked NativeCppClass with
 * MiscellaneousBits(65). None has a member that managed code can read or call, so a value can only
 * be stored, copied or passed on whole. Because all share one layout, only the distinct type names
 * keep a Face from being passed where an Edge is expected.
 */
namespace InvTlb
{
    using System;
    using System.Runtime.InteropServices;
    using Microsoft.VisualC;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Security;
    using System.Security.Permissions;
    using System.Runtime.Versioning;

    #pragma warning disable 0806


    /// <summary>
    /// Size 8 equals the one long field, so the declared size adds no padding. Raising it would
    /// change the length of every copy of this type and every offset after it in native memory.
    /// </summary>
    [DebugInfoInPDB, StructLayout(LayoutKind.Sequential, Size=8), MiscellaneousBits(65), NativeCppClass]
    internal struct AngleExtent
    {
        /// <summary>
        /// The only field, and never read. Its type alone sets 8-byte alignment: changed to int,
        /// alignment would drop to 4 while Size still kept the length at 8.
        /// </summary>
        private long alignment;
    }


    /// <summary>
    /// Application is laid out exactly like the geometry and feature types below; only the type
    /// name tells them apart to the compiler.
    /// </summary>
    [DebugInfoInPDB, StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(65)]
    internal struct Application
    {
        private long alignment;
    }

    
    [NativeCppClass, DebugInfoInPDB, MiscellaneousBits(65), StructLayout(LayoutKind.Sequential, Size=8)]
    internal struct Arc2d
    {
        private long alignment;
    }


    [DebugInfoInPDB, NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8), MiscellaneousBits(65)]
    internal struct Arc3d
    {
        private long alignment;
    }


    /// <summary>
    /// Inside namespace InvTlb this name hides System.Attribute, which the using System directive
    /// would otherwise supply. Code here that means the base attribute class must write
    /// System.Attribute in full. Usages such as [DebugInfoInPDB] are unaffected because they
    /// resolve to their own names ending in Attribute.
    /// </summary>
    [DebugInfoInPDB, NativeCppClass, MiscellaneousBits(65), StructLayout(LayoutKind.Sequential, Size=8)]
    internal struct Attribute
    {
        private long alignment;
    }


    /// <summary>
    /// AttributeSet and AttributeSets are separate types of identical size, and neither converts to
    /// the other.
    /// </summary>
    [MiscellaneousBits(65), NativeCppClass, DebugInfoInPDB, StructLayout(LayoutKind.Sequential, Size=8)]
    internal struct AttributeSet
    {
        private long alignment;
    }


    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8), MiscellaneousBits(65), DebugInfoInPDB]
    internal struct AttributeSets
    {
        private long alignment;
    }


    [DebugInfoInPDB, NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8), MiscellaneousBits(65)]
    internal struct BSplineCurve
    {
        private long alignment;
    }

    
    /// <summary>
    /// ChamferDefinition, DistanceChamferDef and DistanceAndAngleChamferDef share this 8-byte
    /// layout but are unrelated in the type system. Structs cannot inherit, so none converts to
    /// another.
    /// </summary>
    [NativeCppClass, DebugInfoInPDB, MiscellaneousBits(65), StructLayout(LayoutKind.Sequential, Size=8)]
    internal struct ChamferDefinition
    {
        private long alignment;
    }


    [MiscellaneousBits(65), NativeCppClass, DebugInfoInPDB, StructLayout(LayoutKind.Sequential, Size=8)]
    internal struct ChamferFeature
    {
        private long alignment;
    }


    [DebugInfoInPDB, StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(65)]
    internal struct ChamferFeatures
    {
        private long alignment;
    }


    [DebugInfoInPDB, NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8), MiscellaneousBits(65)]
    internal struct Circle
    {
        private long alignment;
    }

    
    [DebugInfoInPDB, StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(65)]
    internal struct Circle2d
    {
        private long alignment;
    }

    
    /// <summary>
    /// As with the other singular and plural pairs here, the two pattern types differ only in name;
    /// swapping one for the other is a compile error, not a layout problem.
    /// </summary>
    [NativeCppClass, MiscellaneousBits(65), DebugInfoInPDB, StructLayout(LayoutKind.Sequential, Size=8)]
    internal struct CircularPatternFeature
    {
        private long alignment;
    }


    [DebugInfoInPDB, NativeCppClass, MiscellaneousBits(65), StructLayout(LayoutKind.Sequential, Size=8)]
    internal struct CircularPatternFeatures
    {
        private long alignment;
    }


    /// <summary>
    /// The constraint types from here to EqualRadiusConstraint have no common base or interface, so
    /// code handling several of them must name each type.
    /// </summary>
    [MiscellaneousBits(65), DebugInfoInPDB, StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
    internal struct CoincidentConstraint
    {
        private long alignment;
    }


    [DebugInfoInPDB, NativeCppClass, MiscellaneousBits(65), StructLayout(LayoutKind.Sequential, Size=8)]
    internal struct CollinearConstraint
    {
        private long alignment;
    }


    [StructLayout(LayoutKind.Sequential, Size=8), DebugInfoInPDB, NativeCppClass, MiscellaneousBits(65)]
    internal struct ConcentricHolePlacementDefinition
    {
        private long alignment;
    }


    [DebugInfoInPDB, NativeCppClass, MiscellaneousBits(65), StructLayout(LayoutKind.Sequential, Size=8)]
    internal struct Cylinder
    {
        private long alignment;
    }

    
    [StructLayout(LayoutKind.Sequential, Size=8), MiscellaneousBits(65), DebugInfoInPDB, NativeCppClass]
    internal struct DeleteFaceFeature
    {
        private long alignment;
    }


    [NativeCppClass, MiscellaneousBits(65), DebugInfoInPDB, StructLayout(LayoutKind.Sequential, Size=8)]
    internal struct DeleteFaceFeatures
    {
        private long alignment;
    }

    
    [NativeCppClass, MiscellaneousBits(65), DebugInfoInPDB, StructLayout(LayoutKind.Sequential, Size=8)]
    internal struct DiameterDimConstraint
    {
        private long alignment;
    }


    [DebugInfoInPDB, NativeCppClass, MiscellaneousBits(65), StructLayout(LayoutKind.Sequential, Size=8)]
    internal struct DimensionConstraint
    {
        private long alignment;
    }


    [StructLayout(LayoutKind.Sequential, Size=8), MiscellaneousBits(65), DebugInfoInPDB, NativeCppClass]
    internal struct DimensionConstraints
    {
        private long alignment;
    }


    [MiscellaneousBits(65), StructLayout(LayoutKind.Sequential, Size=8), DebugInfoInPDB, NativeCppClass]
    internal struct DistanceAndAngleChamferDef
    {
        private long alignment;
    }


    [DebugInfoInPDB, NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8), MiscellaneousBits(65)]
    internal struct DistanceChamferDef
    {
        private long alignment;
    }


    [StructLayout(LayoutKind.Sequential, Size=8), DebugInfoInPDB, NativeCppClass, MiscellaneousBits(65)]
    internal struct DistanceExtent
    {
        private long alignment;
    }


    /// <summary>
    /// Document has the same 8 bytes as Application; passing one where the other is expected does
    /// not compile.
    /// </summary>
    [MiscellaneousBits(65), StructLayout(LayoutKind.Sequential, Size=8), DebugInfoInPDB, NativeCppClass]
    internal struct Document
    {
        private long alignment;
    }


    /// <summary>
    /// Edge, EdgeCollection, EdgeLoop, EdgeLoops and Edges are five distinct 8-byte types; grouping
    /// them by name implies nothing the code enforces.
    /// </summary>
    [MiscellaneousBits(65), DebugInfoInPDB, NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8)]
    internal struct Edge
    {
        private long alignment;
    }


    [StructLayout(LayoutKind.Sequential, Size=8), MiscellaneousBits(65), DebugInfoInPDB, NativeCppClass]
    internal struct EdgeCollection
    {
        private long alignment;
    }


    [StructLayout(LayoutKind.Sequential, Size=8), DebugInfoInPDB, NativeCppClass, MiscellaneousBits(65)]
    internal struct EdgeLoop
    {
        private long alignment;
    }


    [NativeCppClass, MiscellaneousBits(65), DebugInfoInPDB, StructLayout(LayoutKind.Sequential, Size=8)]
    internal struct EdgeLoops
    {
        private long alignment;
    }


    [DebugInfoInPDB, StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, MiscellaneousBits(65)]
    internal struct Edges
    {
        private long alignment;
    }


    [MiscellaneousBits(65), DebugInfoInPDB, NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8)]
    internal struct EllipseFull
    {
        private long alignment;
    }

    
    [DebugInfoInPDB, NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8), MiscellaneousBits(65)]
    internal struct EllipseRadiusDimConstraint
    {
        private long alignment;
    }


    [MiscellaneousBits(65), DebugInfoInPDB, NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8)]
    internal struct EqualLengthConstraint
    {
        private long alignment;
    }

    
    [DebugInfoInPDB, StructLayout(LayoutKind.Sequential, Size=8), MiscellaneousBits(65), NativeCppClass]
    internal struct EqualRadiusConstraint
    {
        private long alignment;
    }


    [MiscellaneousBits(65), StructLayout(LayoutKind.Sequential, Size=8), DebugInfoInPDB, NativeCppClass]
    internal struct ExtrudeFeature
    {
        private long alignment;
    }


    [NativeCppClass, DebugInfoInPDB, MiscellaneousBits(65), StructLayout(LayoutKind.Sequential, Size=8)]
    internal struct ExtrudeFeatures
    {
        private long alignment;
    }

    
    /// <summary>
    /// Face, FaceCollection, FaceShell and Faces follow the same pattern: one long, 8 bytes, no
    /// shared base.
    /// </summary>
    [DebugInfoInPDB, NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8), MiscellaneousBits(65)]
    internal struct Face
    {
        private long alignment;
    }


    [NativeCppClass, MiscellaneousBits(65), DebugInfoInPDB, StructLayout(LayoutKind.Sequential, Size=8)]
    internal struct FaceCollection
    {
        private long alignment;
    }


    [StructLayout(LayoutKind.Sequential, Size=8), DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
    internal struct FaceShell
    {
        private long alignment;
    }


    [StructLayout(LayoutKind.Sequential, Size=8), MiscellaneousBits(65), NativeCppClass, DebugInfoInPDB]
    internal struct Faces
    {
        private long alignment;
    }


    /// <summary>
    /// FeaturePatternElement and FeaturePatternElements are kept apart only by their names.
    /// </summary>
    [NativeCppClass, MiscellaneousBits(65), DebugInfoInPDB, StructLayout(LayoutKind.Sequential, Size=8)]
    internal struct FeaturePatternElement
    {
        private long alignment;
    }


    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8), DebugInfoInPDB, MiscellaneousBits(65)]
    internal struct FeaturePatternElements
    {
        private long alignment;
    }


    /// <summary>
    /// FilletConstantRadiusEdgeSet and FilletRadiusEdgeSet below are distinct types despite their
    /// near-identical names and identical layout.
    /// </summary>
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8), MiscellaneousBits(65), DebugInfoInPDB]
    internal struct FilletConstantRadiusEdgeSet
    {
        private long alignment;
    }


    [DebugInfoInPDB, NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8), MiscellaneousBits(65)]
    internal struct FilletDefinition
    {
        private long alignment;
    }


    [DebugInfoInPDB, MiscellaneousBits(65), StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
    internal struct FilletFeature
    {
        private long alignment;
    }


    [NativeCppClass, DebugInfoInPDB, MiscellaneousBits(65), StructLayout(LayoutKind.Sequential, Size=8)]
    internal struct FilletFeatures
    {
        private long alignment;
    }


    [DebugInfoInPDB, NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8), MiscellaneousBits(65)]
    internal struct FilletRadiusEdgeSet
    {
        /// <summary>
        /// Like every alignment field here, this one is never assigned, so a default instance is
        /// eight zero bytes.
        /// </summary>
        private long alignment;
    }
}
