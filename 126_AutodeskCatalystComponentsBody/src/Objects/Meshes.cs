using System.Collections.Generic;

namespace Autodesk.Catalyst.Components.Body.Objects
{
	/// <summary>
	/// Mesh collection of a body that keeps the body's coalesced meshes and the payloads in step as
	/// meshes are added and removed.
	/// </summary>
	public	class Meshes : Autodesk.Catalyst.Components.Body.Objects.Entities<Autodesk.Catalyst.Components.Body.Objects.Mesh>
	{
        public Meshes(Body body) : base( body)
        {
        }

        public Meshes(Autodesk.Catalyst.Components.Interfaces.Types.IRegisteredTypeActivationContext context) : base(context)
        {
        }

        public override void Add(Mesh entity)
		{
            base.Add(entity);

            //-- Make sure to reset the coalesced meshes
            Body.CoalescedMeshes.EntityAdded(entity);
		}

        /// <summary>
        /// The coalesced meshes are told before the base removal, while the mesh is still a member
        /// of this collection.
        /// </summary>
        public override void Remove(Mesh entity)
        {
            Body.CoalescedMeshes.EntityRemoved(entity);
            base.Remove(entity);

            // Remove any payload reference to this mesh (the visualization mesh will be removed)
            entity.UpdatePayload( null);
        }

		/// <summary>
		/// Entities are written under an "Entities" base so the stored layout matches what a
		/// version-0 Load reads back.
		/// </summary>
		public	override void	Save( Autodesk.Catalyst.Components.Interfaces.Storage.IStorageContext context)
		{
			context.CurrentStream.PushBase( "Entities");
			base.Save(context);
			context.CurrentStream.PopBase();
		}

        public override void Load(Autodesk.Catalyst.Components.Interfaces.Storage.IStorageContext context)
        {
            // Later storage versions read the entities under the same "Entities" base that Save writes.
            ulong	objectVersion = context.CurrentObject.StorageObjectVersion;

            // Objects that were saved with the oldest storage version had a single "Entities" block
            // for both participants and entities, we need to special case the load  to preserve this behavior.
            if (objectVersion == 0)
            {
                context.CurrentStream.PushBase("Entities");
                base.Load(context);
                context.CurrentStream.PopBase();
            }
            else
            {
                context.CurrentStream.PushBase("Entities");
                base.Load(context);
                context.CurrentStream.PopBase();
            }
        }
    }
}
