/*
 * Holds the fixed identifiers of the display plug-in: its assembly name, a default type-factory
 * GUID, one GUID per registered type, a version enum per type, and constant strings naming event
 * channels. RegisteredTypes and RegisteredTypeVersions mostly pair by member name, so the GUID of
 * a type and the history of its stored format sit under the same name in two places. Every version
 * enum starts at Initial = 0 and counts up one per step, with Current aliasing the highest step.
 * Nothing here runs beyond GUID parsing and the assembly-name lookup.
 */
using System;
using System.Reflection;

namespace Autodesk.Catalyst.Components.Display.PlugIn
{
    /// <summary>
    /// Serves only as a container; every member and nested class is reached through the type name,
    /// and it declares no instance state.
    /// </summary>
    public class Globals
    {
        /// <summary>
        /// Set once during type initialization of Globals; GetExecutingAssembly returns the
        /// assembly containing this code and GetName().Name gives its simple name, without version,
        /// culture or key, so the value changes only if the assembly is renamed.
        /// </summary>
        public static readonly string UniqueIdentifier = Assembly.GetExecutingAssembly().GetName().Name;

        /// <summary>
        /// Holds identifiers of type factories; Default is its only member.
        /// </summary>
        public class RegisteredTypeFactories
        {
            /// <summary>
            /// Written without braces, unlike most GUIDs below; the Guid string constructor accepts
            /// both forms and Guid compares by value, so the literal's format has no effect on
            /// identity.
            /// </summary>
            static public System.Guid Default = new System.Guid("A229A255-5D5D-42c0-A836-9E53E3989621");
        };

        /// <summary>
        /// One GUID per registrable type. All initializers run during type initialization of this
        /// class, before first use; a malformed literal would make the Guid constructor throw, and
        /// every later access to the class would then fail, so edit these strings with care.
        /// </summary>
        public class RegisteredTypes
        {
            /// <summary>
            /// The stored format of this type is tracked by RegisteredTypeVersions.Scene, whose
            /// Current is 3.
            /// </summary>
            static public System.Guid Scene = new System.Guid("{70B31215-DA45-45ab-9A1B-4E4B1EBBEDC0}");
            static public System.Guid Group = new System.Guid("{3B3E2E04-BEB9-4b05-8FB9-CBAF64DDEB04}");
            static public System.Guid ImposterGroup = new System.Guid("{74ACB357-782B-41C9-921D-5949989C2507}");
            static public System.Guid Node = new System.Guid("{5D5DC433-885A-47bc-97B9-0676936ADD65}");
            /// <summary>
            /// Types that share part of a name, such as Appearance, LineAppearance,
            /// AppearanceAttribute and LineAppearanceAttribute, each get their own GUID and their
            /// own version enum.
            /// </summary>
            static public System.Guid Appearance = new System.Guid("{8300C04F-78E6-4542-80B6-11D25CADB80E}");
            static public System.Guid StdMaterial = new System.Guid("{C15AB0D2-64D0-4a27-B723-97ED7BB57D71}");
            static public System.Guid StdProteinMaterial = new System.Guid("{3C48C5CD-64F7-4da3-94BF-CA03A8923784}");
            static public System.Guid Texture = new System.Guid("{484C3024-C10A-4ebc-9FA9-69C34C20EA89}");
            static public System.Guid NodePath = new System.Guid("{FDFAB39B-4EBD-4a31-9968-B77C3271DFAB}");
            static public System.Guid LineAppearance = new System.Guid("{811BA8D5-185D-476f-B2FE-3C6AC172A386}");
            static public System.Guid Instance = new System.Guid("{A56FB952-5C1C-484c-ACB8-5DC7BEB5C3DB}");
            static public System.Guid LightInstance = new System.Guid("{44DAF95F-39C1-4861-B6E1-68E89B8E1A57}");
            static public System.Guid Geometry = new System.Guid("{7CC1D080-9CF3-4674-9794-4FD3619AFB1E}");
            static public System.Guid Lines = new System.Guid("{EC025347-541A-4cc6-969E-0800627A4F3A}");
            static public System.Guid Mesh = new System.Guid("{EBB7075B-4062-4eb2-834B-793856C01D71}");
            static public System.Guid Points = new System.Guid("{DA73D757-EFD1-4a07-AC2B-11C3E3B3C819}");
            static public System.Guid Text = new System.Guid("{BEEBA30C-E496-409e-A7BA-C4DA05FBDF5F}");
            static public System.Guid Box = new System.Guid("{B8899487-05A0-4c70-8031-625234996CA4}");
            static public System.Guid Triangles = new System.Guid("{43CF24E3-B0FA-4cc1-803C-C101A06AB11B}");
            static public System.Guid Light = new System.Guid("{227FF952-7FEE-4340-9914-29622B6E7FF0}");
            static public System.Guid Lighting = new System.Guid("{D3898457-9129-48c3-8D14-633AE1E6E6F6}");
            static public System.Guid LightList = new System.Guid("{791183B1-8238-4988-9A72-AD52FA316E19}");
            static public System.Guid Bounds = new System.Guid("{295BB584-AFB9-4d45-955C-0FD1135921CC}");
            /// <summary>
            /// ClipPlane, ClipPlanes and ClipPlaneList are three separate GUIDs, each versioned on
            /// its own; using the wrong one refers to a different type.
            /// </summary>
            static public System.Guid ClipPlane = new System.Guid("{5CEB694C-C496-438a-AAB3-0BE38BC56CA2}");
            static public System.Guid ClipPlanes = new System.Guid("{34949576-6A3F-464E-9962-68F2EC31E771}");
            static public System.Guid ClipPlaneList = new System.Guid("{086A1ADB-AD98-4b74-B6B7-FAC62E2E8DB1}");
            static public System.Guid View = new System.Guid("{88562CDE-7905-4d68-B8D9-7A7351947B7A}");
            static public System.Guid SolidBackground = new System.Guid("{FF8696FA-274B-4a52-87A2-B0000BEC9530}");
            static public System.Guid GradientBackground = new System.Guid("{EA36609F-D4B2-43f5-90EC-2A00A45E3406}");
            static public System.Guid ImageBackground = new System.Guid("{EACC6061-87DF-4b84-B17E-8A5CF47CEBD3}");
            static public System.Guid GroundSkyBackground = new System.Guid("{FB135161-A73A-4f67-A9EF-101B9A2EFC60}");
            static public System.Guid Referenced = new System.Guid("{E9B6E2BA-DE0D-4d27-A1C8-D5B4065F85B0}");
            /// <summary>
            /// The External variants of Triangles and Lines, like BaseMeshExternal further down,
            /// have GUIDs apart from the plain types.
            /// </summary>
            static public System.Guid TrianglesExternal = new System.Guid("{FD9C04AE-F88F-4a42-AAB5-DE9C4E2848E7}");
            static public System.Guid LinesExternal = new System.Guid("{146358B0-5150-402f-94F2-D087CD71F079}");
            static public System.Guid DisplayNodeGraphicsCache = new System.Guid("{144DB7AF-69C1-4d22-83F1-538FD49C9B71}");

            /// <summary>
            /// From here through LongevityAttribute each attribute GUID has a version enum of the
            /// same name in RegisteredTypeVersions; Attributes and Attribute are distinct types
            /// with different GUIDs.
            /// </summary>
            static public System.Guid Attributes = new System.Guid("{F7EA1669-E900-45f2-BD6C-00D791F71E26}");
            static public System.Guid Attribute = new System.Guid("{5055760C-B8E3-434a-896D-7C9F69D8FA0A}");
            static public System.Guid AppearanceAttribute = new System.Guid("{3806CE2A-7222-4dca-805A-D780190A3147}");
            static public System.Guid BillboardingAttribute = new System.Guid("{0677E7A6-864F-413b-B40F-669C665C1B2C}");
            static public System.Guid ClipabilityAttribute = new System.Guid("{F7893AC1-DC8E-440b-A73B-9F8A6BC23478}");
            static public System.Guid ClippingPlaneAttribute = new System.Guid("{35341FD0-D964-4d76-81B6-925294D14A89}");
            static public System.Guid ClippingRectangleAttribute = new System.Guid("{8E042748-AFDB-4f41-B268-5F1AABCC4FA2}");
            static public System.Guid ColorBlendAttribute = new System.Guid("{5163FEE6-439F-45bc-B60A-DF9939187003}");
            static public System.Guid DepthLayerAttribute = new System.Guid("{2AA5187E-3E47-41d9-8483-C509A2CA60D5}");
            static public System.Guid DepthPriorityAttribute = new System.Guid("{71A70923-D085-4569-8CCD-EB8CEEC0CF1E}");
            static public System.Guid DepthRangeAttribute = new System.Guid("{154A0BEE-DDA4-4501-B04E-7D54A2CEC475}");
            static public System.Guid DisabledAttribute = new System.Guid("{B677E2E8-6D4A-42b1-B1A8-7B1263AF0950}");
            static public System.Guid LineAppearanceAttribute = new System.Guid("{7CC22527-9E04-4259-8C4D-CC245B0C8ECE}");
            static public System.Guid OpacityAttribute = new System.Guid("{2E316DE5-226C-4508-8957-DE6DFBBC8EF5}");
            static public System.Guid PixelScalingAttribute = new System.Guid("{C9B02B14-0390-48e2-B5CF-B01E7DE05A92}");
            static public System.Guid ScreenPositioningAttribute = new System.Guid("{CE03C038-FA7C-450c-838D-CA9EFE5B8CCD}");
            static public System.Guid SelectabilityAttribute = new System.Guid("{5DCA812A-BFC9-4cb8-9D97-75E846B19B5B}");
            static public System.Guid ShadowCastAttribute = new System.Guid("{836F4782-B44E-4960-B8D9-CC0BF68AB82B}");
            static public System.Guid ShadowReceiveAttribute = new System.Guid("{617255CE-49EE-49da-AFA4-6717EE05B88B}");
            static public System.Guid TransformAttribute = new System.Guid("{D4465E2B-1242-465e-A896-591CE83D3A00}");
            static public System.Guid TraversalAttribute = new System.Guid("{1062E6F0-68C8-434a-96DE-87496FC9A823}");
            static public System.Guid ViewPlacementAttribute = new System.Guid("{3A63D744-F645-49e8-BCDB-B6F84BE16ACE}");
            static public System.Guid VisibilityAttribute = new System.Guid("{CA346C1E-99FB-42a0-B2FB-2FB8B34D7178}");
            static public System.Guid ShaderAttribute = new System.Guid("{1FFCB4F5-FFAC-4f85-803C-5A1F26084F12}");
            static public System.Guid LongevityAttribute = new System.Guid("{20FC1311-4312-4354-A19F-A8412C05802D}");

            /// <summary>
            /// Three procedural and sprite types, each with a version enum at Initial only.
            /// </summary>
            static public System.Guid CalloutProceduralObject = new System.Guid("{05968C6A-3B4B-44ec-95A3-D86FFDFE8164}");
            static public System.Guid LinearDimensionProceduralObject = new System.Guid("{4EB52FC9-22C5-4973-A2AE-E90B04E04226}");
            static public System.Guid ImageSprite = new System.Guid("{C91A2D22-267A-45cf-826E-941F66C6D9DF}");

            static public System.Guid KnockOutAttribute = new System.Guid("{5BB27ED6-F9C5-42f9-8EAE-7DD17EA1E968}");
            /// <summary>
            /// Distinct from the plain ObjectId type registered near the end; the two GUIDs and
            /// their version enums must not be swapped.
            /// </summary>
            static public System.Guid ObjectIdAttribute = new System.Guid("{29C51A8B-DFA7-4299-A494-E19BEA060EF4}");

            static public System.Guid Viewport = new System.Guid("{19717D47-B6A8-47D0-BAE5-FD00E5B007CB}");

            static public System.Guid LineSegmentProceduralObject = new System.Guid("{4F7B9A91-2268-4adf-A3C6-018D1E7E1584}");
            
            /// <summary>
            /// A separate registration from ClippingPlaneAttribute and ClippingRectangleAttribute
            /// above.
            /// </summary>
            static public System.Guid ClippingAttribute = new System.Guid("{BB7F57D2-1AE7-44ef-BAAF-AEEC95C3BFD0}");

            static public System.Guid BaseMesh = new System.Guid("{D83E049D-F722-497b-877C-284B89FE81A1}");
            static public System.Guid BaseMeshExternal = new System.Guid("{625F30A1-973E-449e-9F20-202C613C9E96}");

            static public System.Guid ProceduralGeometry = new System.Guid("{55F5860E-0F2D-4913-8798-E4802C6FD165}");

			/// <summary>
			/// These rule GUIDs, like several added below, are written without braces; Guid parsing
			/// also ignores letter case, so the parsed value is the same whichever form is used.
			/// </summary>
			static public System.Guid DisabledAttributeRule = new System.Guid("2CBC402B-A590-42F2-8315-4DAB6B150A25");
			static public System.Guid DisabledAttributeInstanceRule = new System.Guid("51C16457-CB96-428C-86FD-BB4899F944BC");
			static public System.Guid DisabledAttributeFromClientRule = new System.Guid("D21E7FAC-2795-4BE6-805B-72AE708F84DC");
			static public System.Guid DisabledAttributeTypeRule = new System.Guid("DDF5C1FB-C5D2-4DB0-AE47-DD6D6C1E7811");

            /// <summary>
            /// Its version enum below is spelled QualifiicationAttribute, so look it up by that
            /// name.
            /// </summary>
            static public System.Guid QualificationsAttribute = new System.Guid("B05F1D91-7FB1-4114-BDAD-3874B7148C2B");
            static public System.Guid AntiAliasingAttribute = new System.Guid("64DE6C22-7445-4dd7-854D-9FF022DE2EBC");
            static public System.Guid OcclusionGroupAttribute = new System.Guid("4CF88B53-804B-4e8c-8510-1D6C49B75305");

			static public System.Guid EnvironmentBackground = new System.Guid("F5467028-83BE-4e53-A037-7752077CC2E8");

			static public System.Guid DisabledAttributeTypeAndClientRule = new System.Guid("547772DC-32C0-4E4F-8CB3-4AB0A7C0CC41");

			/// <summary>
			/// Uses the unqualified Guid name, available through the using System directive; it is
			/// the same System.Guid type as the lines above.
			/// </summary>
			static public System.Guid DecalAttribute = new Guid("{505B7ED3-4E68-4b17-8371-6A64DBC87841}");
			static public System.Guid TextureMapItem = new Guid("{162379C4-1EF3-4ef5-897F-8D7AC26FA643}");

			static public System.Guid ObjectId = new Guid("{C951ADB3-69B8-4D13-8770-FDC627372B4C}");

			static public System.Guid Curve = new System.Guid("{FA8E0EFF-4961-477D-AD10-BF635A89394D}");

			/// <summary>
			/// Shares its name with the Scene version step RealisticOptions = 3; the GUID here and
			/// that enum member are separate things.
			/// </summary>
			static public System.Guid RealisticOptions = new System.Guid("E925A54F-7C70-482F-9531-468535A0402A");
        }

        /// <summary>
        /// One nested enum per registered type, each listing the numbered steps of that type's
        /// stored format. Members have the default int type and values run from 0 with no gaps;
        /// Current is an alias, not a new value. To add a step, append the next integer and move
        /// Current to it; renumbering changes the meaning of any number already recorded under the
        /// old scheme.
        /// </summary>
        public class RegisteredTypeVersions
        {
            /// <summary>
            /// Current is RealisticOptions = 3; a recorded value of 2 is PersistOrientation, one
            /// step behind Current.
            /// </summary>
            public enum Scene
            {
                Initial = 0,
                PersistCachedBounds = 1,
                PersistOrientation = 2,
                RealisticOptions = 3,

                Current = RealisticOptions
            }

            /// <summary>
            /// Here and in every enum below that has only Initial, Current is 0; the first format
            /// change would add member 1 and point Current at it.
            /// </summary>
            public enum Group
            {
                Initial = 0,

                Current = Initial
            }

            public enum ImposterGroup
            {
                Initial = 0,
                Current = Initial
            }

            /// <summary>
            /// Current is SupportObjectId = 4; a value of 3 is NullEmbeddedBounds, one step short
            /// of SupportObjectId.
            /// </summary>
            public enum Node
            {
                Initial = 0,
                EmbedBounds = 1,
                NoEmptyAttributes = 2,
                NullEmbeddedBounds = 3,
                SupportObjectId = 4,

                Current = SupportObjectId
            }

            public enum Appearance
            {
                Initial = 0,

                Current = Initial
            }

            /// <summary>
            /// ColorBlend = 1 is the only step after Initial, so Current is 1.
            /// </summary>
            public enum StdMaterial
            {
                Initial = 0,

                ColorBlend = 1,

                Current = ColorBlend
            }

            /// <summary>
            /// Current is Dwg = 3; ProteinBlob (1) and AssetInstance (2) come before it.
            /// </summary>
            public enum StdProteinMaterial
            {
                Initial = 0,

                ProteinBlob = 1,
                AssetInstance = 2,

                // store a dwg asset 
                Dwg = 3,

                Current = Dwg
            }

            /// <summary>
            /// Five steps, 0 through 4; Current is SharedImage = 4, with Decal = 3 just before it.
            /// </summary>
            public enum Texture
            {
                Initial = 0,

                TextureMatrix = 1,
                TextureAddress = 2,

                Decal = 3,
                SharedImage = 4,

                Current = SharedImage
            }

            /// <summary>
            /// Current is StorageChange = 1.
            /// </summary>
            public enum NodePath
            {
                Initial = 0,
                StorageChange = 1,

                Current = StorageChange
            }
            /// <summary>
            /// Current is SupportDashStyle = 1.
            /// </summary>
            public enum LineAppearance
            {
                Initial = 0,

                SupportDashStyle = 1,

                Current = SupportDashStyle
            }

            public enum Instance
            {
                Initial = 0,

                Current = Initial
            }

            public enum LightInstance
            {
                Initial = 0,

                Current = Initial
            }

            public enum Geometry
            {
                Initial = 0,

                Current = Initial
            }

            public enum Lines
            {
                Initial = 0,

                Current = Initial
            }

            /// <summary>
            /// Mesh and Text both name step 1 Strikethrough; they are distinct enums, so the equal
            /// values are unrelated and compare only within their own type.
            /// </summary>
            public enum Mesh
            {
                Initial = 0,

                Strikethrough = 1,

                Current = Strikethrough
            }

            public enum Points
            {
                Initial = 0,

                Current = Initial
            }

            /// <summary>
            /// Current is SizeUnit = 2, one step past Strikethrough.
            /// </summary>
            public enum Text
            {
                Initial = 0,

                Strikethrough = 1,
                SizeUnit = 2,

                Current = SizeUnit
            }

            public enum Box
            {
                Initial = 0,

                Current = Initial
            }

            public enum Triangles
            {
                Initial = 0,

                Current = Initial
            }

            public enum Light
            {
                Initial = 0,

                Current = Initial
            }

            public enum Lighting
            {
                Initial = 0,

                Current = Initial
            }

            /// <summary>
            /// Current is SupportsParent = 1.
            /// </summary>
            public enum LightList
            {
                Initial = 0,

                SupportsParent = 1,

                Current = SupportsParent
            }

            /// <summary>
            /// Step names carry a V-number equal to their value, V1 = 1 and V2 = 2; Current is
            /// V2_StoresRadius.
            /// </summary>
            public enum Bounds
            {
                Initial = 0,

                V1_PackForStorage = 1,

                /// <summary>
                /// The radius is stored after the rotation, so an empty bound loads empty.
                /// </summary>
                V2_StoresRadius = 2,

                Current = V2_StoresRadius
            }

            public enum ClipPlane
            {
                Initial = 0,

                Current = Initial
            }

            public enum ClipPlaneList
            {
                Initial = 0,

                Current = Initial
            }

            public enum ClipPlanes
            {
                Initial = 0,

                Current = Initial
            }

            public enum View
            {
                Initial = 0,
                Current = Initial
            }

            public enum SolidBackground
            {
                Initial = 0,

                Current = Initial
            }

            public enum GradientBackground
            {
                Initial = 0,

                Current = Initial
            }

            public enum ImageBackground
            {
                Initial = 0,

                Current = Initial
            }

            public enum GroundSkyBackground
            {
                Initial = 0,

                Current = Initial
            }

            public enum Referenced
            {
                Initial = 0,

                Current = Initial
            }

            public enum TrianglesExternal
            {
                Initial = 0,

                Current = Initial
            }

            public enum LinesExternal
            {
                Initial = 0,

                Current = Initial
            }

            /// <summary>
            /// Current is RemoveDisplayNodeGraphicsCache = 1.
            /// </summary>
            public enum DisplayNodeGraphicsCache
            {
                Initial = 0,

                RemoveDisplayNodeGraphicsCache = 1,

                Current = RemoveDisplayNodeGraphicsCache
            }

            public enum Attributes
            {
                Initial = 0,

                Current = Initial
            }

            /// <summary>
            /// Current is V1_QualificationsAvailable = 1.
            /// </summary>
            public enum Attribute
            {
                Initial = 0,

                V1_QualificationsAvailable = 1,

                Current = V1_QualificationsAvailable
            }

            public enum AppearanceAttribute
            {
                Initial = 0,

                Current = Initial
            }

            public enum BillboardingAttribute
            {
                Initial = 0,

                Current = Initial
            }

            /// <summary>
            /// Current is Cappable = 1.
            /// </summary>
            public enum ClipabilityAttribute
            {
                Initial = 0,

                Cappable = 1,

                Current = Cappable
            }

            /// <summary>
            /// Six steps from Initial = 0 to AllowLocalPlanes = 5, the most of any enum here;
            /// Current is 5, so a value of 3 is AllowResiliency, two steps behind.
            /// </summary>
            public enum ClippingPlaneAttribute
            {
                Initial = 0,

                AllowsIndependentNodeCaps = 1,

                AllowAppearanceBlend = 2,

                AllowResiliency = 3,

                AllowUnionPlanes = 4,

                AllowLocalPlanes = 5,

                Current = AllowLocalPlanes
            }

            public enum ClippingRectangleAttribute
            {
                Initial = 0,

                Current = Initial
            }

            /// <summary>
            /// Current is StoresFactor = 1.
            /// </summary>
            public enum ColorBlendAttribute
            {
                Initial = 0,

                StoresFactor = 1,

                Current = StoresFactor
            }

            public enum DepthLayerAttribute
            {
                Initial = 0,

                Current = Initial
            }

            public enum DepthPriorityAttribute
            {
                Initial = 0,

                Current = Initial
            }

            public enum DepthRangeAttribute
            {
                Initial = 0,

                Current = Initial
            }

            /// <summary>
            /// Current is SupportsDisableAttributeRule = 1; the DisabledAttribute rule types have
            /// their own GUIDs and version enums, all still at Initial.
            /// </summary>
            public enum DisabledAttribute
            {
                Initial = 0,

                SupportsDisableAttributeRule = 1,

                Current = SupportsDisableAttributeRule
            }

            public enum LineAppearanceAttribute
            {
                Initial = 0,

                Current = Initial
            }

            public enum OpacityAttribute
            {
                Initial = 0,

                Current = Initial
            }

            public enum PixelScalingAttribute
            {
                Initial = 0,

                Current = Initial
            }

            public enum ScreenPositioningAttribute
            {
                Initial = 0,

                Current = Initial
            }

            /// <summary>
            /// Current is SupportsAreaSelectAccelerated = 1.
            /// </summary>
            public enum SelectabilityAttribute
            {
                Initial = 0,

                SupportsAreaSelectAccelerated = 1,

                Current = SupportsAreaSelectAccelerated
            }

            public enum ShadowCastAttribute
            {
                Initial = 0,

                Current = Initial
            }

            public enum ShadowReceiveAttribute
            {
                Initial = 0,

                Current = Initial
            }

            public enum TransformAttribute
            {
                Initial = 0,

                Current = Initial
            }

            public enum TraversalAttribute
            {
                Initial = 0,

                Current = Initial
            }

            public enum ViewPlacementAttribute
            {
                Initial = 0,

                Current = Initial
            }

            public enum VisibilityAttribute
            {
                Initial = 0,

                Current = Initial
            }

            public enum ShaderAttribute
            {
                Initial = 0,

                Current = Initial
            }

            public enum LongevityAttribute
            {
                Initial = 0,

                Current = Initial
            }

            public enum CalloutProceduralObject
            {
                Initial = 0,
                Current = Initial
            }

            public enum LinearDimensionProceduralObject
            {
                Initial = 0,
                Current = Initial
            }

            public enum ImageSprite
            {
                Initial = 0,
                Current = Initial
            }

            public enum KnockOutAttribute
            {
                Initial = 0,

                Current = Initial
            }

            /// <summary>
            /// Current is SupportCoexist = 1.
            /// </summary>
            public enum ObjectIdAttribute
            {
                Initial = 0,

                SupportCoexist = 1,

                Current = SupportCoexist
            }

            public enum Viewport
            {
                Initial = 0,
                Current = Initial
            }

            public enum LineSegmentProceduralObject
            {
                Initial = 0,

                Current = Initial
            }

            public enum CllippingAttribute
            {
                Initial = 0,

                Current = Initial
            }

            /// <summary>
            /// Matches the ClippingAttribute GUID by name; Current equals Initial, 0.
            /// </summary>
            public enum ClippingAttribute
            {
                Initial = 0,

                Current = Initial
            }

            public enum BaseMesh
            {
                Initial = 0,

                Current = Initial
            }

            public enum BaseMeshExternal
            {
                Initial = 0,

                Current = Initial
            }

            public enum ProceduralGeometry
            {
                Initial = 0,

                Current = Initial
            }

			public enum DisabledAttributeRule
			{ 
				Initial = 0,

				Current = Initial
			};

			public enum DisabledAttributeInstanceRule
			{
				Initial = 0,

				Current = Initial
			}

			public enum DisabledAttributeFromClientRule
			{
				Initial = 0,

				Current = Initial
			}

			public enum DisabledAttributeTypeRule
			{
				Initial = 0,

				Current = Initial
			}

            public enum QualifiicationAttribute
            {
                Initial = 0,

                Current = Initial
            }

            public enum AntiAliasingAttribute
            {
                Initial = 0,

                Current = Initial
            }

            public enum OcclusionGroupAttribute
            {
                Initial = 0,

                Current = Initial
            }

			public enum EnvironmentBackground
			{
				Initial = 0,

				Current = Initial
			};

			public enum DisabledAttributeTypeAndClientRule
			{
				Initial = 0,

				Current = Initial
			}

			public enum DecalAttribute
			{
				Initial = 0,

                Current = Initial
			}

			public enum TextureMapItem
			{
				Initial = 0,

                Current = Initial
			}

			public enum ObjectId
			{
				Initial = 0,

                Current = Initial
			}

			public enum Curve
			{
				Initial = 0,

                Current = Initial
			}

            /// <summary>
            /// Current is SupportSamplingRate = 1; this enum versions the RealisticOptions type,
            /// not the Scene step of the same name.
            /// </summary>
            public enum RealisticOptions
            {
                Initial = 0,

                SupportSamplingRate = 1,

                Current = SupportSamplingRate
            }
        };


        /// <summary>
        /// Names of event channels as const strings; const values are copied into calling
        /// assemblies at compile time, so changing one requires rebuilding every assembly that uses
        /// it.
        /// </summary>
        public class RegisteredEvents
        {
            public class SceneEvents
            {
                public const string UniqueId = "Catalyst-Events-SceneEvents";
            }
            public class TreeNodeEvents
            {
                /// <summary>
                /// Unlike its siblings, this value does not end in the nested class name; use the
                /// constant rather than building an id from the class name.
                /// </summary>
                public const string UniqueId = "Catalyst-Events-TreeNode";
            }
            public class ViewEvents
            {
                public const string UniqueId = "Catalyst-Events-ViewEvents";
            }
            public class PickEvents
            {
                public const string UniqueId = "Catalyst-Events-PickEvents";
            }
            public class ViewFidelityEvents
            {
                public const string UniqueId = "Catalyst-Events-ViewFidelityEvents";
            }
            public class RealisticRenderingEvents
            {
                public const string UniqueId = "Catalyst-Events-RealisticRenderingEvents";
            }
        };
    }

}
