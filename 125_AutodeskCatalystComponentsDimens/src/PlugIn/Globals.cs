/*
 * Holds fixed identifiers for the dimensions plug-in: its identifier taken from the assembly name,
 * the settings key, the factory GUID, a storage version per persisted type and a registered GUID
 * per type. The Load methods compare a stored version against these Initial values to pick the
 * layout they read.
 */
using System;
using System.Reflection;

namespace Autodesk.Catalyst.Components.Dimensions.PlugIn
{
    public class Globals
    {
        /// <summary>
        /// Read once at type initialization from the executing assembly, so renaming the assembly
        /// changes the plug-in identifier.
        /// </summary>
        public static readonly string UniqueIdentifier = Assembly.GetExecutingAssembly().GetName().Name;
        /// <summary>
        /// Used by PlugIn for mapping and serializing settings, and returned by
        /// DimensionSettings.UniqueIdentifier.
        /// </summary>
        public static readonly string DimensionSettings = "Catalyst-Settings-Dimension";
        public class RegisteredTypeFactories
        {
            public static Guid Default = new Guid( "{C91BD2DC-2E3F-4207-BEDB-8850B31C47A4}" );
        }

        /// <summary>
        /// Every type starts at version 0, and for all but DimensionLinearPoints Current is an
        /// alias of Initial, so those types have a single layout.
        /// </summary>
        public class RegisteredTypeVersions
        {
            public enum DimensionBase
            {
                Initial = 0x00000000,
                Current = Initial,
            }
            public enum DimensionLinear
            {
                Initial = 0x00000000,
                Current = Initial,
            }

            public enum DimensionLinearEdge
            {
                Initial = 0x00000000,
                Current = Initial,
            }

            public enum DimensionLinearPoints
            {
                Initial = 0x00000000,
                /// <summary>
                /// Version 1 adds the "mPositiveDirection" entry; DimensionLinearPoints.Load reads
                /// any version other than Initial in this layout.
                /// </summary>
                Current = 0x00000001,
            }

            public enum DimensionLinearVertices
            {
                Initial = 0x00000000,
                Current = Initial,
            }

            public enum DimensionRadial
            {
                Initial = 0x00000000,
                Current = Initial,
            }

            public enum DimensionRadialCircleArc
            {
                Initial = 0x00000000,
                Current = Initial,
            }

            public enum DimensionStyle
            {
                Initial = 0x00000000,
                Current = Initial,
            }

            public enum Moniker
            {
                Initial = 0x00000000,
                Current = Initial,
            }

            public enum MonikerForCircleArc
            {
                Initial = 0x00000000,
                Current = Initial,
            }

            public enum MonikerForPoint3d
            {
                Initial = 0x00000000,
                Current = Initial,
            }

            public enum Terminator
            {
                Initial = 0x00000000,
                Current = Initial,
            }
            
        }
        /// <summary>
        /// One distinct GUID per registered type; no value repeats within this class.
        /// </summary>
        public class RegisteredTypes
        {
            public static Guid DimensionLinear = new Guid( "{1055541E-B421-4bca-9C2F-C7384F52403A}" );
            public static Guid DimensionLinearEdge = new Guid( "{27D0BD3F-AE23-46cc-AA2B-98FD64EA28A2}" );
            public static Guid DimensionLinearPoints = new Guid( "{18059070-7E92-42f7-BA53-0FB1D20126A7}" );
            public static Guid DimensionLinearVertices = new Guid( "{E7AED008-D04F-48c6-B80F-EF3BA8385578}" );

            public static Guid DimensionRadial = new Guid( "{E700C4C8-8101-47ae-89CD-7AD9F68B5266}" );
            public static Guid Terminator = new Guid( "{C2DE9437-06BB-41f9-914E-44F44E9DA55D}" );
   
            public static Guid DimensionRadialCircleArc = new Guid( "{E13FC2FA-2403-461e-B49A-C12A0D47BEEF}" );

            public static Guid MonikerForPoint3d = new Guid( "{313894A5-1E20-40af-847C-045B755A3F76}" );

            public static Guid DimensionBase = new Guid( "{D3E7F8BE-5A3F-4fc5-8054-BB130A04CD0C}" );
            public static Guid DimensionStyle = new Guid( "{A11EB716-FCF3-4de3-B9B7-40CC4EC225A4}" );

            public static Guid Moniker = new Guid( "{58C890B5-62BA-4dbd-99C1-4EF5B74D7508}" );
            public static Guid MonikerForCircleArc = new Guid( "{842F32A5-2B8B-487e-B0F9-1221AEF319E7}" );
        }
    }
}   
