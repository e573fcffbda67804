using System;
using Autodesk.Catalyst;

namespace Autodesk.Catalyst.Components.Body.PlugIn
{
    /// <summary>
    /// Global names used throughout the Body assembly.
    /// </summary>
    public class Globals
    {
        #region Body namespace optype constants

        /// <summary>
        /// This is the name of the assembly that holds this code, read once when the type is
        /// initialized. Renaming the assembly changes this value.
        /// </summary>
        public static readonly string UniqueIdentifier = System.Reflection.Assembly.GetExecutingAssembly().GetName().Name;

        /// <summary>
        /// Strings for each of the registered type factories in this component.
        /// </summary>
        public class RegisteredTypeFactories
        {
            /// <summary>
            /// Registered Type Factory for Body classes.
            /// </summary>
            public static Guid Default = new Guid("{C4872E25-809E-40b6-9035-37E8FBC80F98}");
        }

        /// <summary>
        /// <para> Every registered type that will be created by the activator plug-in for this component </para>
        /// <para> should have a unique Guid identifying it.  While you can just define always them wherever </para>
        /// <para> you need them it is a good idea to collect them in one file.</para>
        /// </summary>
        public class RegisteredTypes
        {
            /// <summary>
            /// Registered Type for Bodies classes.
            /// </summary>
            public static Guid Bodies = new Guid("{BFCC3CA1-FCED-42eb-80E0-4523F7A37490}");
            /// <summary>
            /// Registered Type for Body classes.
            /// </summary>
            public static Guid Body = new Guid("{A058EEB7-78F8-4970-AAFD-1D03961F2CFB}");
            /// <summary>
            /// Registered Type for the Payloads class that wraps a list of payloads.
            /// </summary>
            public static Guid Payloads = new Guid("{54C7A40A-7552-4aa5-8364-3FD44107FD18}");
            /// <summary>
            /// Registered Type for a Payload class, this is the fundamental definition of an "Entity".
            /// </summary>
            public static Guid Payload = new Guid("{135A19DE-06C3-4c80-8F2C-DB54F7B40348}");
            /// <summary>
            /// Registered Type for Payload Participant class. When in a Coalescence, this is an "Entity".
            /// </summary>
            public static Guid PayloadParticipant = new Guid("{AC9B6009-5D67-4077-A02B-6283047BD8A0}");
            /// <summary>
            /// Registered Type for Faces class. A list of Face classes.
            /// </summary>
            public static Guid Faces = new Guid("{B581F9C8-94DB-4579-A31D-4BC85CC5EC8D}");
            /// <summary>
            /// Registered Type for a Face class. An "Entity". 
            /// </summary>
            public static Guid Face = new Guid("{2E3EFBEA-1D32-4f48-BC3B-3A2F1109863C}");
            /// <summary>
            /// Registered Type for Edges class. A list of Edge classes.
            /// </summary>
            public static Guid Edges = new Guid("{3D6B03C5-337C-492b-8A2D-BC79104BC840}");
            /// <summary>
            /// Registered Type for an Edge class. An "Entity.
            /// </summary>
            public static Guid Edge = new Guid("{07018546-00F9-4350-8D97-CA8AFC3361DA}");
            /// <summary>
            /// Registered Type for Vertices class. A list of Vertex classes.
            /// </summary>
            public static Guid Vertices = new Guid("{CCA3BA4E-6F58-4315-B56F-A858286C9667}");
            /// <summary>
            /// Registered Type for a Vertex class. An "Entity".
            /// </summary>
            public static Guid Vertex = new Guid("{EA28882C-21D6-47e2-84C2-2B126E80B4EC}");
            /// <summary>
            /// Registered Type for Entity class.
            /// </summary>
            public static Guid Entity = new Guid("{016C747A-8922-42e9-AE43-150C7CA891C7}");
            /// <summary>
            /// Registered Type for a Entities class, wrapper for a list of Entity classes.
            /// </summary>
            public static Guid Entities = new Guid("{7A78C0FC-5396-4309-B1A2-80867DF939FB}");
            /// <summary>
            /// Registered Type for a Meshes class, wrapper for a list (fixed array) of Mesh classes.
            /// </summary>
            public static Guid Meshes = new Guid("{56366E1B-AA0E-4f6d-A849-D2F65E0BF5C7}");
            /// <summary>
            /// Registered Type for a Mesh classes.
            /// </summary>
            public static Guid Mesh = new Guid("{01FF6FED-C8CE-401c-A998-CD5ADB6DC718}");
            /// <summary>
            /// Registered Type for MeshBodies classes
            /// </summary>
            public static Guid MeshBodies = new Guid("{48FD35EF-37CA-4A22-B1CA-E707D286D69B}");
            /// <summary>
            /// Registered Type for MeshBody class
            /// </summary>
            public static Guid MeshBody = new Guid("{2B24037D-E93B-43DB-80DC-2628E443EA9D}");
            /// <summary>
            /// Registered Type for a Lines class, wrapper for a list (fixed array) of Line classes.
            /// </summary>
            public static Guid Lines = new Guid("{6F64985E-8DBB-4328-A598-62EF9465F975}");
            /// <summary>
            /// Registered Type for an Line class.
            /// </summary>
            public static Guid Line = new Guid("{5595E385-67AD-4d48-A2B3-E199A5410042}");
            /// <summary>
            /// Registered Type for CoalescedMesh class.
            /// </summary>
            public static Guid CoalescedMesh = new Guid("{DEA41CCC-9B52-4761-8DF8-D0FABB6F0EFC}");
            /// <summary>
            /// Registered Type for CoalescedMeshParticipant class. A CoalescedMesh "Entity".
            /// </summary>
            public static Guid CoalescedMeshParticipant = new Guid("{2EDF9C0F-41C6-4c74-BA3C-89D7CECA80FD}");
            /// <summary>
            /// Registered Type for CoalescedMeshes class, wrapper for a list (fixed array) of CoalescedMesh classes.
            /// </summary>
            public static Guid CoalescedMeshes = new Guid("{93CD201C-57D2-41f5-AE23-E916C1E0165B}");
            /// <summary>
            /// Registered Type for CoalescedEntityParticipant class. A CoalescedPayload "Entity".
            /// </summary>
            public static Guid CoalescedEntityParticipant = new Guid("{8D98D316-47DC-46f7-B5B9-29614A3E0CC6}");
            /// <summary>
            /// Registered Type for CoalescedEntities class, wrapper for a list (fixed array) of CoalescedPayload classes.
            /// </summary>
            public static Guid CoalescedEntities = new Guid("{AED99310-A121-4645-BB83-4469163BD4D6}");
            /// <summary>
            /// Registered Type for CoalescedLineListParitipant class. A CoalescedLineList "Entity".
            /// </summary>
            public static Guid CoalescedLineListParticipant = new Guid("{772E0078-9D5C-4d1a-AB88-EEF38019B985}");
            /// <summary>
            /// Registered Type for CoalescedLineLists class, wrapper for a list (fixed array) of CoalescedLineList classes.
            /// </summary>
            public static Guid CoalescedLineLists = new Guid("{BFDF52EC-7041-4ac1-AFC9-DF4A699A5807}");
            /// <summary>
            /// Registered Type for a CoalescedLineList class.
            /// </summary>
            public static Guid CoalescedLineList = new Guid("{5F46BFC6-5A9F-4998-A7F7-AD56698D43A8}");
            /// <summary>
            /// Registered Type for a MeshTraitMaterial class, a mesh material trait implementation.
            /// </summary>
            public static Guid MeshTraitMaterial = new Guid("{315280E3-C021-4baf-AEA1-998A18630DF7}");
            /// <summary>
            /// Registered Type for a MeshTraitOpacity class.
            /// </summary>
            public static Guid OpacityTrait = new Guid("{76410D38-48F5-436A-8021-729327C08967}");
            /// <summary>
            /// Registered Type for a VsibilityTrait class.
            /// </summary>
            public static Guid VisibilityTrait = new Guid("{E528D781-FBF6-4b88-ADA2-2DB046A6477C}");
            /// <summary>
            /// Registered Type for a MeshTraitProteinMaterial class, a mesh material trait implementation.
            /// </summary>
            public static Guid MeshTraitProteinMaterial = new Guid("{8BC5C78C-16A6-4b70-8AAF-5CA1A83EF24B}");
            /// <summary>
            /// Registered Type for a TextureMaps class, a wrapper for a list of TextureMap handles.
            /// </summary>
            public static Guid TextureMaps = new Guid("{57BBB24A-CD1A-4fd8-B98F-E23511C78BDF}");
            /// <summary>
            /// Registered Type for a TextureMap class.
            /// </summary>
            public static Guid TextureMap = new Guid("{CA0D87D4-AF2A-4700-8446-8D497D6B3488}");
            /// <summary>
            /// Registered Type for a BodiesObjectId class, a container for Bodies objects
            /// </summary>
            public static Guid BodiesObjectId = new Guid("{F7208BBE-2DAD-4C2B-A82E-0B52818A814B}");

            /// <summary>
            /// Registered Type for a EntitySet class, a subset of Bodies
            /// </summary>
            public static Guid EntitySet = new Guid("D413B577-258C-4DFF-BED7-8C1863A5683A");
            /// <summary>
            /// Registered Type for a FaceEdgeTopology class, the association of faces and edges
            /// </summary>
            public static Guid FaceEdges = new Guid("D3F96D08-EEB7-4014-ABFE-B6510609743D");
            /// <summary>
            /// Registered Type for a FaceEdgeTopology class, the association of edges and faces
            /// </summary>
            public static Guid EdgeFaces = new Guid("4A48EB5F-D404-4EA2-B44B-3BAE30F2CD0E");
            /// <summary>
            /// Registered Type for a Thread class, a thread atached to a Mesh
            /// </summary>
            public static Guid Thread = new Guid("CC2E90AE-33BD-4170-ACEA-5B8648F9F307");
        }

        /// <summary>
        /// Version constants for storage versions.
        /// NOTE: Missing versions may exist for types with NO changes in them. Do not add for no reason.
        /// </summary>
        public class RegisteredTypeVersions
        {
            /// <summary>
            /// Bodies versions.
            /// </summary>
            public enum Bodies
            {
                /// <summary>
                /// Initial type.
                /// </summary>
                Initial = 0,
                /// <summary>
                /// Removed display node graphics cache.
                /// </summary>
                RemoveDisplayNodeGraphicsCache,
                /// <summary>
                /// Added support object id.
                /// </summary>
                SupportObjectId,
                /// <summary>
                /// Current version.
                /// </summary>
                Current = SupportObjectId
            }
            
            /// <summary>
            /// Bodies object versions.
            /// </summary>
            public enum BodiesObjectId
            {
                /// <summary>
                /// Initial type.
                /// </summary>
                Initial = 0,
                /// <summary>
                /// Current version.
                /// </summary>
                Current = Initial
            }

            /// <summary>
            /// Body versions.
            /// </summary>
            public enum Body
            {
                /// <summary>
                /// Initial type.
                /// </summary>
                Initial = 0,
                /// <summary>
                /// Explicitly tagged edges.
                /// </summary>
                EdgesTagged,
                /// <summary>
                /// Added edge curve dependency tracking.
                /// </summary>
                RefCounting,
                /// <summary>
                /// Added protein material support.
                /// </summary>
                SupportsProteinMaterial,
                /// <summary>
                /// Removed display node graphics cache.
                /// </summary>
                RemoveDisplayNodeGraphicsCache,
                /// <summary>
                /// Added support for area select acceleration.
                /// </summary>
                SupportsAreaSelectAccelerated,
                /// <summary>
                /// Added support for object id.
                /// </summary>
                SupportObjectId,
                /// <summary>
                /// Added support for face edge topology.
                /// </summary>
                SupportFaceEdgeTopology,
                /// <summary>
                /// Adjusted coalesced edge visibility priority.
                /// </summary>
                UpdatedCoalescedEdgeVizPriority,
                /// <summary>
                /// Added support for threads.
                /// </summary>
                SupportsThreads,
                /// <summary>
                /// Added support for protein resolution.
                /// </summary>
                SupportsProteinResolution,
                /// <summary>
                /// Removed baked in coalesced line lists.
                /// </summary>
                SupportsDynamicCoalescedLineLists,
                /// <summary>
                /// Made the coalesced line list non-persistent.
                /// </summary>
                RemoveDynamicCoalescedLineLists,
                /// <summary>
                /// Current version.
                /// </summary>
                Current = RemoveDynamicCoalescedLineLists
            }

            /// <summary>
            /// CoalescedEntities.
            /// </summary>
            public enum CoalescedEntities
            {
                /// <summary>
                /// Initial type.
                /// </summary>
                Initial = 0,
                /// <summary>
                /// Current version.
                /// </summary>
                Current = Initial
            }

            /// <summary>
            /// CoalescedEntityParticipant.
            /// </summary>
            public enum CoalescedEntityParticipant
            {
                /// <summary>
                /// Initial type.
                /// </summary>
                Initial = 0,
                /// <summary>
                /// Current version.
                /// </summary>
                Current = Initial
            }

            /// <summary>
            /// CoalescedLineList.
            /// </summary>
            public enum CoalescedLineList
            {
                /// <summary>
                /// Initial type.
                /// </summary>
                Initial = 0,
                /// <summary>
                /// Current version.
                /// </summary>
                Current = Initial
            }

            /// <summary>
            /// CoalescedLineListParticipant.
            /// </summary>
            public enum CoalescedLineListParticipant
            {
                /// <summary>
                /// Initial type.
                /// </summary>
                Initial = 0,
                /// <summary>
                /// Current version.
                /// </summary>
                Current = Initial
            }

            /// <summary>
            /// CoalescedLineLists.
            /// </summary>
            public enum CoalescedLineLists
            {
                /// <summary>
                /// Initial type.
                /// </summary>
                Initial = 0,
                /// <summary>
                /// Current version.
                /// </summary>
                Current = Initial
            }

            /// <summary>
            /// CoalescedMesh.
            /// </summary>
            public enum CoalescedMesh
            {
                /// <summary>
                /// Initial type.
                /// </summary>
                Initial = 0,
                /// <summary>
                /// Current version.
                /// </summary>
                Current = Initial
            }

            /// <summary>
            /// CoalescedMeshParticipant.
            /// </summary>
            public enum CoalescedMeshParticipant
            {
                /// <summary>
                /// Initial type.
                /// </summary>
                Initial = 0,
                /// <summary>
                /// Current version.
                /// </summary>
                Current = Initial
            }

            /// <summary>
            /// CoalescedMeshes.
            /// </summary>
            public enum CoalescedMeshes
            {
                /// <summary>
                /// Initial type.
                /// </summary>
                Initial = 0,
                /// <summary>
                /// Current version.
                /// </summary>
                Current = Initial
            }

            /// <summary>
            /// Edge.
            /// </summary>
            public enum Edge
            {
                /// <summary>
                /// Initial type.
                /// </summary>
                Initial = 0,
                /// <summary>
                /// Current version.
                /// </summary>
                Current = Initial
            }

            /// <summary>
            /// EdgeFaces.
            /// </summary>
            public enum EdgeFaces
            {
                /// <summary>
                /// Initial type.
                /// </summary>
                Initial = 0,
                /// <summary>
                /// Current version.
                /// </summary>
                Current = Initial
            }
            
            /// <summary>
            /// Edges.
            /// </summary>
            public enum Edges
            {
                /// <summary>
                /// Initial type.
                /// </summary>
                Initial = 0,
                /// <summary>
                /// Current version.
                /// </summary>
                Current = Initial
            }

            /// <summary>
            /// Entities.
            /// </summary>
            public enum Entities
            {
                /// <summary>
                /// Initial type.
                /// </summary>
                Initial = 0,
                /// <summary>
                /// Removed display node graphics cache.
                /// </summary>
                RemoveDisplayNodeGraphicsCache,
                /// <summary>
                /// Current version.
                /// </summary>
                Current = RemoveDisplayNodeGraphicsCache
            }

            /// <summary>
            /// Entity.
            /// </summary>
            public enum Entity
            {
                /// <summary>
                /// Initial type.
                /// </summary>
                Initial = 0,
                /// <summary>
                /// Removed display node graphics cache.
                /// </summary>
                RemoveDisplayNodeGraphicsCache,
                /// <summary>
                /// Current version.
                /// </summary>
                Current = RemoveDisplayNodeGraphicsCache
            }

            /// <summary>
            /// Entity set.
            /// </summary>
            public enum EntitySet
            {
                /// <summary>
                /// Initial type.
                /// </summary>
                Initial = 0,
                /// <summary>
                /// Current version.
                /// </summary>
                Current = Initial
            }

            /// <summary>
            /// Face.
            /// </summary>
            public enum Face
            {
                /// <summary>
                /// Initial type.
                /// </summary>
                Initial = 0,
                /// <summary>
                /// Current version.
                /// </summary>
                Current = Initial
            }
            
            /// <summary>
            /// Face edges.
            /// </summary>
            public enum FaceEdges
            {
                /// <summary>
                /// Initial type.
                /// </summary>
                Initial = 0,
                /// <summary>
                /// Current version.
                /// </summary>
                Current = Initial
            }

            /// <summary>
            /// Faces.
            /// </summary>
            public enum Faces
            {
                /// <summary>
                /// Initial type.
                /// </summary>
                Initial = 0,
                /// <summary>
                /// Current version.
                /// </summary>
                Current = Initial
            }

            /// <summary>
            /// Line.
            /// </summary>
            public enum Line
            {
                /// <summary>
                /// Initial type.
                /// </summary>
                Initial = 0,
                /// <summary>
                /// Added line list support.
                /// </summary>
                SupportLineList,
                /// <summary>
                /// Current version.
                /// </summary>
                Current = SupportLineList
            }

            /// <summary>
            /// Lines.
            /// </summary>
            public enum Lines
            {
                /// <summary>
                /// Initial type.
                /// </summary>
                Initial = 0,
                /// <summary>
                /// Current version.
                /// </summary>
                Current = Initial
            }

            /// <summary>
            /// Mesh.
            /// </summary>
            public enum Mesh
            {
                /// <summary>
                /// Initial type.
                /// </summary>
                Initial = 0,
                /// <summary>
                /// Added refcounting support.
                /// </summary>
                RefCounting,
                /// <summary>
                /// Added protein material support.
                /// </summary>
                SupportsProteinMaterial,
                /// <summary>
                /// Added support for visibility flag.
                /// </summary>
                SupportsVisible,
                /// <summary>
                /// Added supoort for multiple texture maps.
                /// </summary>
                MultipleTexture,
                /// <summary>
                /// Added support for material resolution.
                /// </summary>
                MaterialResolution,
                /// <summary>
                /// Current version.
                /// </summary>
                Current = MaterialResolution
            }

            /// <summary>
            /// Mesh bodies.
            /// </summary>
            public enum MeshBodies
            {
                /// <summary>
                /// Initial type.
                /// </summary>
                Initial = 0,
                /// <summary>
                /// Current version.
                /// </summary>
                Current = Initial
            }

            /// <summary>
            /// Mesh body.
            /// </summary>
            public enum MeshBody
            {
                /// <summary>
                /// Initial type.
                /// </summary>
                Initial = 0,
                /// <summary>
                /// Current version.
                /// </summary>
                Current = Initial
            }

            /// <summary>
            /// Mesh trait material.
            /// </summary>
            public enum MeshTraitMaterial
            {
                /// <summary>
                /// Initial type.
                /// </summary>
                Initial = 0,
                /// <summary>
                /// Current version.
                /// </summary>
                Current = Initial
            }

            /// <summary>
            /// Mesh trait protein material.
            /// </summary>
            public enum MeshTraitProteinMaterial
            {
                /// <summary>
                /// Initial type.
                /// </summary>
                Initial = 0,
                /// <summary>
                /// Current version.
                /// </summary>
                Current = Initial
            }

            /// <summary>
            /// Mesh trait opacity.
            /// </summary>
            public enum MeshTratitOpacity
            {
                /// <summary>
                /// Initial type.
                /// </summary>
                Initial = 0,
                /// <summary>
                /// Current version.
                /// </summary>
                Current = Initial
            }
            
            /// <summary>
            /// Meshes.
            /// </summary>
            public enum Meshes
            {
                /// <summary>
                /// Initial type.
                /// </summary>
                Initial = 0,
                /// <summary>
                /// Current version.
                /// </summary>
                Current = Initial
            }

            /// <summary>
            /// Payload.
            /// </summary>
            public enum Payload
            {
                /// <summary>
                /// Initial type.
                /// </summary>
                Initial = 0,
                /// <summary>
                /// Encoded normals changed.
                /// </summary>
                EncodedNormals,
                /// <summary>
                /// Made FaceVertexColor obsolete.
                /// </summary>
                FaceVertexColorSupported,
                /// <summary>
                /// Current version.
                /// </summary>
                Current = FaceVertexColorSupported
            }

            /// <summary>
            /// Payload participant.
            /// </summary>
            public enum PayloadParticipant
            {
                /// <summary>
                /// Initial type.
                /// </summary>
                Initial = 0,
                /// <summary>
                /// Current version.
                /// </summary>
                Current = Initial
            }

            /// <summary>
            /// Payloads.
            /// </summary>
            public enum Payloads
            {
                /// <summary>
                /// Initial type.
                /// </summary>
                Initial = 0,
                /// <summary>
                /// Current version.
                /// </summary>
                Current = Initial
            }
            
            /// <summary>
            /// Texture map.
            /// </summary>
            public enum TextureMap
            {
                /// <summary>
                /// Initial type.
                /// </summary>
                Initial = 0,
                /// <summary>
                /// Current version.
                /// </summary>
                Current = Initial
            }

            /// <summary>
            /// Texture maps.
            /// </summary>
            public enum TextureMaps
            {
                /// <summary>
                /// Initial type.
                /// </summary>
                Initial = 0,
                /// <summary>
                /// Current version.
                /// </summary>
                Current = Initial
            }

            /// <summary>
            /// Thread class.
            /// </summary>
            public enum Thread
            {
                /// <summary>
                /// Initial.
                /// </summary>
                Initial = 0,
                /// <summary>
                /// Current version.
                /// </summary>
                Current = Initial
            }

            /// <summary>
            /// Vertex.
            /// </summary>
            public enum Vertex
            {
                /// <summary>
                /// Initial type.
                /// </summary>
                Initial = 0,
                /// <summary>
                /// Current version.
                /// </summary>
                Current = Initial
            }

            /// <summary>
            /// Vertices.
            /// </summary>
            public enum Vertices
            {
                /// <summary>
                /// Initial type.
                /// </summary>
                Initial = 0,
                /// <summary>
                /// Current version.
                /// </summary>
                Current = Initial
            }

            /// <summary>
            /// Visibility trait visibility.
            /// </summary>
            public enum VisibilityTraitVisibility
            {
                /// <summary>
                /// Initial type.
                /// </summary>
                Initial = 0,
                /// <summary>
                /// Current version.
                /// </summary>
                Current = Initial
            }
        }

        /// <summary>
        /// <para>This class is used to publish event names for the Body component.</para>
        /// <para>Client components that listen to the events in the Body component </para>
        /// <para> should declare dependencies on the event with this unique name. See the</para>
        /// <para> runtime documentation for more information.</para>
        /// </summary>
        public class RegisteredEvents
        {
            /// <summary>
            /// Events pertaining to Mesh Bodies.
            /// </summary>
            public class BodyEvents
            {
                /// <summary>
                /// A unique name for a group of events from the Mesh Body, bodies pertaining to Body.
                /// </summary>
                public const string UniqueId = "Catalyst-Events-Body";
            }

            /// <summary>
            /// Events pertaining to Mesh Body sets.
            /// </summary>
            public class BodiesEvents
            {
                /// <summary>
                /// A unique name for a group of events from the Mesh Body, bodies pertaining to Bodies.
                /// </summary>
                public const string UniqueId = "Catalyst-Events-Bodies";
            }
        }

        /// <summary>
        /// Catalyst qualification bits.
        /// </summary>
        public struct CatalystQualificationBits
        {
            /// <summary>
            /// Edge.
            /// </summary>
            public const ushort Edge = 8;
            /// <summary>
            /// Face.
            /// </summary>
            public const ushort Face = 16;
        }

        #endregion
    }
}
