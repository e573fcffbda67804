namespace Autodesk.Catalyst.Components.Body.Objects
{
    using Autodesk.Catalyst.Components.Interfaces.Storage;
    using Autodesk.Catalyst.Components.Interfaces.Types;

    /// <summary>
	///     This class implements a storage object container that contains a
    ///     Face's payload monitors them.
	/// </summary>
	/// <seealso cref="Autodesk.Catalyst.Components.Body.Objects.Entities&lt;T&gt;" />
	public class Faces : Entities<Face>
    {
        /// <summary>
		///     Initializes a new instance of the <see cref="T:Autodesk.Catalyst.Components.Body.Objects.Faces" /> class.
		/// </summary>
		/// <remarks>
		///     This method was required for embedded storage objects, but is not
		///     used by faces.
		/// </remarks>
		/// <param name="body">The body.</param>
		public Faces(Body body)
            : base(body)
        {
        }

        /// <summary>
		///     Initializes a new instance of the <see cref="T:Autodesk.Catalyst.Components.Body.Objects.Faces" /> class.
		/// </summary>
		/// <remarks>
        ///     General constructor used by the
        ///     Autodesk.Catalyst.Components.Core.Types.TypeTable and cloning support.
		/// </remarks>
		/// <param name="context">
		///     The context passed from the Autodesk.Catalyst.Components.Core.Types.TypeTable type construction.
		/// </param>
		public Faces(IRegisteredTypeActivationContext context)
            : base(context)
        {
        }

        /// <summary>
        /// 	Called when [entity added].
        /// </summary>
        /// <remarks>
        /// 	Called when [entity removed] is overridden to coalesce and
        /// 	de-coalesce the face entities on body additions and removals.
        /// </remarks>
        /// <param name="entity">The entity being added.</param>
        public override void Add(Face entity)
        {
            // The face joins the container before the coalesced meshes are told, so it is already
            // a member when EntityAdded runs.
            base.Add(entity);
            Body.CoalescedMeshes.EntityAdded(entity);
        }
        
        /// <summary>
        /// 	Called when [entity removed].
        /// </summary>
        /// <remarks>
        /// 	Called when [entity removed] is concreted to delete the payload
        /// 	that was part of the face and dereference the entity from the body
        /// 	container.
        /// </remarks>
        /// <param name="entity">The entity being removed.</param>
        public override void Remove(Face entity)
        {
            // The order matters here. The coalesced meshes are told while the face is still in the
            // container, then the face is removed, and only at the end is its payload detached by
            // passing null.
            Body.CoalescedMeshes.EntityRemoved(entity);
            base.Remove(entity);
            entity.UpdatePayload(null);
        }

        /// <summary>
        /// 	Serializes/streams this instance out for file storage.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <remarks>
        /// 	<para>
        /// 		The responsibility of saving data in a Catalyst storage system is
        /// 		with the container class. The container is responsibile for
        /// 		saving data directly linked to its containing type external to
        /// 		poinst within the member items containd in the container itself.
        /// 	</para>
        /// 	<para>
        /// 		The save function is called from the container class that
        /// 		descends from TopLevelStorageObject, an abstract class that is
        /// 		saved and assigned a unique ID within a storaege system for
        /// 		access.
        /// 	</para>
        /// 	<para>
        /// 		This save function in this container class will save the internal
        /// 		data of the container and will also walk all items within the
        /// 		container and save the data of all containd entities.  Entities
        /// 		themselves in turn call their container items to save all child
        /// 		data items within the container.
        ///     </para>
        /// 	<para>
        /// 		In this manner the TopLevelStorageObject and all child items,
        /// 		(including nested containers) are all save through the point of
        /// 		the "save" call.
        ///     </para>
        /// </remarks>
        public override void Save(IStorageContext context)
        {
            // The base container data is written inside an "Entities" scope, and Load must open
            // the same scope name to read it back.
            context.CurrentStream.PushBase("Entities");
            base.Save(context);
            context.CurrentStream.PopBase();
        }

        /// <summary>
        /// 	Serializes/streams in this instance from file storage.
        /// </summary>
        /// <remarks>
        /// 	Like the save, the context passed in is in to support Entity
        /// 	streaming based on the version of the file format being re_read
        /// 	(loaded).  This Load function is called by the BodyContainer (the
        /// 	TopLevelStorageObject) when the Body is loaded from a file.
        /// </remarks>
        /// <param name="context">The stream/load context.</param>
        public override void Load(IStorageContext context)
        {
            ulong version = context.CurrentObject.StorageObjectVersion;

            // Only storage version 0 is read. Any other version leaves the container as it was
            // constructed.
            if (0UL == version)
            {
                context.CurrentStream.PushBase("Entities");
                base.Load(context);
                context.CurrentStream.PopBase();
            }
        }
    }
}
