/*
 * Registers the body component's object, collection and trait types with the type system and
 * builds instances of them on request. The constructor fills one RegisteredTypes registry and tags
 * each type with a private numeric identifier. When the framework later asks for an object, Create
 * reads that identifier back from the RegisteredType and switches on it to call the matching
 * context constructor. The constants, the Register calls and the switch must stay in step: a type
 * that is registered but has no case yields null. One shared instance is created eagerly through
 * the static Instance field.
 */
namespace Autodesk.Catalyst.Components.Body.PlugInImplementation
{
    public class Factory : Autodesk.Catalyst.Components.Interfaces.Types.RegisteredTypeFactory
	{

		#region Static	Properties

		/// <summary>
		/// Initialized when the class is first used, so all the Register calls in the constructor
		/// run then; building another Factory fills a separate registry.
		/// </summary>
		public static	Factory	Instance	=	new Factory();
		#endregion

		#region Instance	Properties
		public	override	System.Guid	UniqueIdentifier
		{
			get
			{
				// The identifier comes from the shared Globals table and not from the instance, so
				// every Factory object reports the same value.
				return	Body.PlugIn.Globals.RegisteredTypeFactories.Default;
			}
		}
		#endregion
		#region	Factory	Creation
		/// <summary>
		/// Factory type identifiers, private to this factory: Register stores one on each
		/// RegisteredType and Create matches it through FactoryTypeIdentifier. The values must be
		/// distinct, and two constants with the same value would not compile as case labels in the
		/// same switch.
		/// </summary>
		private	const uint	kBodies = 1;
		private const uint  kBody = 2;
		private const uint	kPayloads	=	3;
		private const uint	kPayload	=	4;
		private const uint	kFaces = 5;
		private const uint	kFace = 6;
		private const uint	kEdges = 7;
		private const uint	kEdge = 8;
		private const uint	kVertices = 9;
		private const uint	kVertex = 10;
		private const uint	kEntity = 11;
        private const uint  kEntities = 12;
		private const uint	kMeshes = 13;
		private const uint	kMesh = 14;
		private const uint	kMeshTraitMaterial = 15;
        private const uint  kLines = 16;
        private const uint  kLine = 17;
        private const uint  kCoalescedMesh = 18;
        private const uint kCoalescedMeshParticipant = 19;
        private const uint kCoalescedMeshes = 20;
        /// <summary>
        /// The numbers follow no grouping by kind; for example PayloadParticipant takes 21, far
        /// from Payload's 4, so look up each value by name instead of assuming an order.
        /// </summary>
        private const uint kPayloadParticipant = 21;
        private const uint kCoalescedEntityParticipant = 22;
        private const uint kCoalescedEntities = 23;
        private const uint kCoalescedLineListParticipant = 24;
        private const uint kCoalescedLineLists = 25;
        private const uint kCoalescedLineList = 26;
        private const uint kOpacity = 27;
        private const uint kVisibility = 28;
        private const uint kMeshTraitProteinMaterial = 29;
        private const uint kTextureMaps = 30;
        private const uint kTextureMap = 31;
        /// <summary>
        /// Values 32 to 38 continue the sequence without gaps, so the next free identifier is 39.
        /// </summary>
        private const uint kBodiesObjectId = 32;
        private const uint kFaceEdges = 33;
        private const uint kEdgeFaces = 34;
        private const uint kEntitySet = 35;
        private const uint kThread = 36;
        private const uint kMeshBodies = 37;
        private const uint kMeshBody = 38;

		/// <summary>
		/// Filled once by the constructor and then only read through RegisteredTypes; it holds
		/// every type registered below.
		/// </summary>
		private Autodesk.Catalyst.Components.Interfaces.Types.RegisteredTypes	mRegisteredTypes;
		public	override	Autodesk.Catalyst.Components.Interfaces.Types.RegisteredTypes RegisteredTypes
		{
			get
			{
				return	mRegisteredTypes;
			}
		}

		public Factory()
		{
			// The registry must exist before the Register calls, since each call adds an entry to
			// it.
			mRegisteredTypes	=	new	Autodesk.Catalyst.Components.Interfaces.Types.RegisteredTypes();

            // Each call pairs this factory and a CLR type with a ulong value, the type's
            // identifier from Globals and the local factory identifier that Create switches on
            // later.
            mRegisteredTypes.Register(this, typeof(Autodesk.Catalyst.Components.Body.Objects.Bodies), (ulong)2, Body.PlugIn.Globals.RegisteredTypes.Bodies, (uint)kBodies);
            mRegisteredTypes.Register(this, typeof(Autodesk.Catalyst.Components.Body.Objects.Body), (ulong)12, Body.PlugIn.Globals.RegisteredTypes.Body, (uint)kBody);
            mRegisteredTypes.Register(this, typeof(Autodesk.Catalyst.Components.Body.Objects.Payloads), (ulong)0, Body.PlugIn.Globals.RegisteredTypes.Payloads, (uint)kPayloads);
            mRegisteredTypes.Register(this, typeof(Autodesk.Catalyst.Components.Body.Objects.Payload), (ulong)2, Body.PlugIn.Globals.RegisteredTypes.Payload, (uint)kPayload);
            mRegisteredTypes.Register(this, typeof(Autodesk.Catalyst.Components.Body.Objects.PayloadParticipant), (ulong)0, Body.PlugIn.Globals.RegisteredTypes.PayloadParticipant, (uint)kPayloadParticipant);
            mRegisteredTypes.Register(this, typeof(Autodesk.Catalyst.Components.Body.Objects.Faces), (ulong)0, Body.PlugIn.Globals.RegisteredTypes.Faces, (uint)kFaces);
            mRegisteredTypes.Register(this, typeof(Autodesk.Catalyst.Components.Body.Objects.Face), (ulong)0, Body.PlugIn.Globals.RegisteredTypes.Face, (uint)kFace);
            mRegisteredTypes.Register(this, typeof(Autodesk.Catalyst.Components.Body.Objects.Edges), (ulong)0, Body.PlugIn.Globals.RegisteredTypes.Edges, (uint)kEdges);
            mRegisteredTypes.Register(this, typeof(Autodesk.Catalyst.Components.Body.Objects.Edge), (ulong)0, Body.PlugIn.Globals.RegisteredTypes.Edge, (uint)kEdge);
            mRegisteredTypes.Register(this, typeof(Autodesk.Catalyst.Components.Body.Objects.Vertices), (ulong)0, Body.PlugIn.Globals.RegisteredTypes.Vertices, (uint)kVertices);
            mRegisteredTypes.Register(this, typeof(Autodesk.Catalyst.Components.Body.Objects.Vertex), (ulong)0, Body.PlugIn.Globals.RegisteredTypes.Vertex, (uint)kVertex);
            mRegisteredTypes.Register(this, typeof(Autodesk.Catalyst.Components.Body.Objects.Entity), (ulong)1, Body.PlugIn.Globals.RegisteredTypes.Entity, (uint)kEntity);
            // Open generic definitions are registered through typeof with empty type arguments, as
            // are CoalescedEntityParticipant, CoalescedEntities and EntitySet further down.
            mRegisteredTypes.Register(this, typeof(Autodesk.Catalyst.Components.Body.Objects.Entities<>), (ulong)1, Body.PlugIn.Globals.RegisteredTypes.Entities, (uint)kEntities);
            mRegisteredTypes.Register(this, typeof(Autodesk.Catalyst.Components.Body.Objects.Meshes), (ulong)0, Body.PlugIn.Globals.RegisteredTypes.Meshes, (uint)kMeshes);
            mRegisteredTypes.Register(this, typeof(Autodesk.Catalyst.Components.Body.Objects.Mesh), (ulong)5, Body.PlugIn.Globals.RegisteredTypes.Mesh, (uint)kMesh);
            mRegisteredTypes.Register(this, typeof(Autodesk.Catalyst.Components.Body.Objects.Lines), (ulong)0, Body.PlugIn.Globals.RegisteredTypes.Lines, (uint)kLines);
            mRegisteredTypes.Register(this, typeof(Autodesk.Catalyst.Components.Body.Objects.Line), (ulong)1, Body.PlugIn.Globals.RegisteredTypes.Line, (uint)kLine);
            mRegisteredTypes.Register(this, typeof(Autodesk.Catalyst.Components.Body.Objects.CoalescedMesh), (ulong)0, Body.PlugIn.Globals.RegisteredTypes.CoalescedMesh, (uint)kCoalescedMesh);
            // From here on the constants are passed without a cast, since they are already uint.
            mRegisteredTypes.Register(this, typeof(Autodesk.Catalyst.Components.Body.Objects.CoalescedMeshParticipant), (ulong)0, Body.PlugIn.Globals.RegisteredTypes.CoalescedMeshParticipant, kCoalescedMeshParticipant);
            mRegisteredTypes.Register(this, typeof(Autodesk.Catalyst.Components.Body.Objects.CoalescedMeshes), (ulong)0, Body.PlugIn.Globals.RegisteredTypes.CoalescedMeshes, kCoalescedMeshes);
            mRegisteredTypes.Register(this, typeof(Autodesk.Catalyst.Components.Body.Objects.CoalescedEntityParticipant<>), (ulong)0, Body.PlugIn.Globals.RegisteredTypes.CoalescedEntityParticipant, kCoalescedEntityParticipant);
            mRegisteredTypes.Register(this, typeof(Autodesk.Catalyst.Components.Body.Objects.CoalescedEntities<,,>), (ulong)0, Body.PlugIn.Globals.RegisteredTypes.CoalescedEntities, kCoalescedEntities);
            mRegisteredTypes.Register(this, typeof(Autodesk.Catalyst.Components.Body.Objects.CoalescedLineListParticipant), (ulong)0, Body.PlugIn.Globals.RegisteredTypes.CoalescedLineListParticipant, kCoalescedLineListParticipant);
            mRegisteredTypes.Register(this, typeof(Autodesk.Catalyst.Components.Body.Objects.CoalescedLineLists), (ulong)0, Body.PlugIn.Globals.RegisteredTypes.CoalescedLineLists, kCoalescedLineLists);
            mRegisteredTypes.Register(this, typeof(Autodesk.Catalyst.Components.Body.Objects.CoalescedLineList), (ulong)0, Body.PlugIn.Globals.RegisteredTypes.CoalescedLineList, kCoalescedLineList);
            // Traits go through the same registration as objects, and Create builds them the same
            // way from their context constructors.
            mRegisteredTypes.Register(this, typeof(Autodesk.Catalyst.Components.Body.Traits.MeshTraits.MaterialTrait), (ulong)0, Body.PlugIn.Globals.RegisteredTypes.MeshTraitMaterial, kMeshTraitMaterial);
            mRegisteredTypes.Register(this, typeof(Autodesk.Catalyst.Components.Body.Traits.MeshTraits.OpacityTrait), (ulong) 0, Body.PlugIn.Globals.RegisteredTypes.OpacityTrait, kOpacity);
            mRegisteredTypes.Register(this, typeof(Autodesk.Catalyst.Components.Body.Traits.VisibilityTraits.VisibilityTrait), (ulong) 0, Body.PlugIn.Globals.RegisteredTypes.VisibilityTrait, kVisibility);
            mRegisteredTypes.Register(this, typeof(Autodesk.Catalyst.Components.Body.Traits.MeshTraits.ProteinMaterialTrait), (ulong)0, Body.PlugIn.Globals.RegisteredTypes.MeshTraitProteinMaterial, kMeshTraitProteinMaterial);
            mRegisteredTypes.Register(this, typeof(Autodesk.Catalyst.Components.Body.Objects.TextureMaps), (ulong)0, Body.PlugIn.Globals.RegisteredTypes.TextureMaps, kTextureMaps);
            mRegisteredTypes.Register(this, typeof(Autodesk.Catalyst.Components.Body.Objects.TextureMap), (ulong)0, Body.PlugIn.Globals.RegisteredTypes.TextureMap, kTextureMap);
            mRegisteredTypes.Register(this, typeof(Autodesk.Catalyst.Components.Body.Objects.BodiesObjectId), (ulong)0, Body.PlugIn.Globals.RegisteredTypes.BodiesObjectId, kBodiesObjectId);
            mRegisteredTypes.Register(this, typeof(Autodesk.Catalyst.Components.Body.Objects.EdgeFaces), (ulong)0, Body.PlugIn.Globals.RegisteredTypes.EdgeFaces, kEdgeFaces);
            mRegisteredTypes.Register(this, typeof(Autodesk.Catalyst.Components.Body.Objects.FaceEdges), (ulong)0, Body.PlugIn.Globals.RegisteredTypes.FaceEdges, kFaceEdges);
            mRegisteredTypes.Register(this, typeof(Autodesk.Catalyst.Components.Body.Objects.EntitySet<>), (ulong)0, Body.PlugIn.Globals.RegisteredTypes.EntitySet, kEntitySet);
            mRegisteredTypes.Register(this, typeof(Autodesk.Catalyst.Components.Body.Objects.Thread), (ulong)0, Body.PlugIn.Globals.RegisteredTypes.Thread, kThread);
            mRegisteredTypes.Register(this, typeof(Autodesk.Catalyst.Components.Body.Objects.MeshBodies), (ulong)0, Body.PlugIn.Globals.RegisteredTypes.MeshBodies, kMeshBodies);
            // Every constant declared above is used in exactly one Register call, so the registry
            // and the constant list match one to one.
            mRegisteredTypes.Register(this, typeof(Autodesk.Catalyst.Components.Body.Objects.MeshBody), (ulong)0, Body.PlugIn.Globals.RegisteredTypes.MeshBody, kMeshBody);
        }

		/// <summary>
		/// Returns a new instance built with its activation-context constructor. For example, a
		/// RegisteredType whose FactoryTypeIdentifier is 14 matches kMesh and returns new
		/// Mesh(context); a value of 13 returns new Meshes(context), using that class's context
		/// constructor and not its Body one.
		/// </summary>
		public	override object	Create( Autodesk.Catalyst.Components.Interfaces.Types.RegisteredType registeredType, Autodesk.Catalyst.Components.Interfaces.Types.IRegisteredTypeActivationContext context)
		{
			// The value switched on is the one Register stored as the last argument, not the
			// Globals identifier.
			switch( registeredType.FactoryTypeIdentifier)
			{
			case kBodies:
				return	new	Autodesk.Catalyst.Components.Body.Objects.Bodies( context);
			case kBody:
				return	new	Autodesk.Catalyst.Components.Body.Objects.Body( context);
			case kPayloads:
				return	new	Autodesk.Catalyst.Components.Body.Objects.Payloads( context);
			case kPayload:
				return	new	Autodesk.Catalyst.Components.Body.Objects.Payload( context);
			case kPayloadParticipant:
				return	new	Autodesk.Catalyst.Components.Body.Objects.PayloadParticipant( context);
			case kFaces:
				return	new Autodesk.Catalyst.Components.Body.Objects.Faces( context);
			case kFace:
				return	new Autodesk.Catalyst.Components.Body.Objects.Face( context);
			case kEdges:
				return	new Autodesk.Catalyst.Components.Body.Objects.Edges( context);
			case kEdge:
				return	new Autodesk.Catalyst.Components.Body.Objects.Edge( context);
			case kVertices:
				return	new Autodesk.Catalyst.Components.Body.Objects.Vertices( context);
			case kVertex:
				return	new Autodesk.Catalyst.Components.Body.Objects.Vertex( context);
			case kMesh:
				return	new Autodesk.Catalyst.Components.Body.Objects.Mesh( context);
			case kMeshes:
				return	new Autodesk.Catalyst.Components.Body.Objects.Meshes( context);
            // The order of the cases does not matter; each identifier matches one label only.
            case kMeshBody:
                return new Autodesk.Catalyst.Components.Body.Objects.MeshBody(context);
			case kMeshBodies:
				return	new Autodesk.Catalyst.Components.Body.Objects.MeshBodies( context);
            case kLines:
                return	new Autodesk.Catalyst.Components.Body.Objects.Lines( context);
            case kLine:
                return	new Autodesk.Catalyst.Components.Body.Objects.Line( context);
            case kCoalescedMesh:
                return	new Autodesk.Catalyst.Components.Body.Objects.CoalescedMesh(context);
            case kCoalescedMeshParticipant:
                return	new Autodesk.Catalyst.Components.Body.Objects.CoalescedMeshParticipant(context);
            case kCoalescedMeshes:
                return	new Autodesk.Catalyst.Components.Body.Objects.CoalescedMeshes(context);
            case kCoalescedLineListParticipant:
                return	new Autodesk.Catalyst.Components.Body.Objects.CoalescedLineListParticipant(context);
            case kCoalescedLineLists:
                return	new Autodesk.Catalyst.Components.Body.Objects.CoalescedLineLists(context);
            case kCoalescedLineList:
                return	new Autodesk.Catalyst.Components.Body.Objects.CoalescedLineList(context);
			case kMeshTraitMaterial:
				return	new Autodesk.Catalyst.Components.Body.Traits.MeshTraits.MaterialTrait( context);
            case kOpacity:
                return	new Autodesk.Catalyst.Components.Body.Traits.MeshTraits.OpacityTrait(context);
            case kVisibility:
                return new Autodesk.Catalyst.Components.Body.Traits.VisibilityTraits.VisibilityTrait(context);
            case kMeshTraitProteinMaterial:
                return	new Autodesk.Catalyst.Components.Body.Traits.MeshTraits.ProteinMaterialTrait( context);
            case kTextureMaps:
                return	new Autodesk.Catalyst.Components.Body.Objects.TextureMaps( context);
            case kTextureMap:
                return	new Autodesk.Catalyst.Components.Body.Objects.TextureMap( context);
            case kBodiesObjectId:
                return	new Autodesk.Catalyst.Components.Body.Objects.BodiesObjectId( context);
            case kFaceEdges:
                return	new Autodesk.Catalyst.Components.Body.Objects.FaceEdges( context);
            case kEdgeFaces:
                return	new Autodesk.Catalyst.Components.Body.Objects.EdgeFaces( context);
            // kThread is the last case with a constructor; kMeshBody and kMeshBodies above cover
            // identifiers 38 and 37.
            case kThread:
                return	new Autodesk.Catalyst.Components.Body.Objects.Thread( context);
			// Reached for kEntity, kEntities, kCoalescedEntityParticipant, kCoalescedEntities and
			// kEntitySet, which are registered but have no case, and for any identifier not issued
			// by this factory; callers get null in each of these cases.
			default:
				return	null;
			}
		}
		#endregion
	}
}
