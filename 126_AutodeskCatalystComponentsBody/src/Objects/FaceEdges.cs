using Autodesk.Catalyst.Components.Interfaces.Cloning;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Types;
using static Autodesk.Catalyst.Components.Body.PlugIn.Globals;

namespace Autodesk.Catalyst.Components.Body.Objects
{
    /// <summary>
    /// This class is a set of edges meant to be used by faces. This class maintains a back pointer to
    /// the body
    /// </summary>
    /// 
    /// Note, this class was intentionally made internal. Its easier for us to change our public model if we
    /// have the flexibility to make changes to the way we structure our implementation.
    internal class FaceEdges : EntitySet<Edge>
    {
        /// <summary>
        /// Back pointer to the body that owns this edge set
        /// </summary>
        private StorageObjectHandle<Body> mBody;

        /// <summary>
        /// The id of the face that uses this edge set
        /// </summary>
        private uint mFaceId;

        #region Constructors

        /// <summary>
        /// Used by the storage system
        /// </summary>
        /// <param name="context"></param>
        public FaceEdges(IRegisteredTypeActivationContext context) : base(context) { }

        /// <summary>
        /// Constructs a new edge set in the specified body
        /// </summary>
        /// <param name="b"></param>
        public FaceEdges(Body b) : base(b._StorageProvider)
        {
            // The body is held through a storage handle so the back pointer can be saved and
            // restored as a handle by the storage system.
            mBody = b; // store a back pointer to the body
            // Each new edge set takes the next id from the owning body, so ids are unique only
            // within that body.
            mFaceId = b.GetNextEntityId();
        }
        #endregion

        #region IStorageObject implementation

        /// <summary>
        /// Saves our state into IStorageContext
        /// </summary>
        /// <param name="context"></param>
        public override void Save(IStorageContext context)
        {
            // The base state is written inside its own "EntitySet" section, and Load must push the
            // same name in the same order or the fields will not line up.
            context.CurrentStream.PushBase("EntitySet");
            base.Save(context);
            context.CurrentStream.PopBase();

            // Store the handle to our body
            context.CurrentStream.SaveHandle<Body>("Body", mBody);
        }

        /// <summary>
        /// Loads our state from the IStorageContext
        /// </summary>
        /// <param name="context"></param>
        public override void Load(IStorageContext context)
        {
            context.CurrentStream.PushBase("EntitySet");
            base.Load(context);
            context.CurrentStream.PopBase();

            // Only the initial version stores a body handle; any other version returns here,
            // leaving mBody unset and mFaceId at zero.
            var version = (RegisteredTypeVersions.EdgeFaces)context.CurrentObject.StorageObjectVersion;
            if (version != RegisteredTypeVersions.EdgeFaces.Initial)
                return;

            context.CurrentStream.LoadHandle<Body>("Body", out mBody);

            // The face id is not saved, so each load draws a fresh id from the body's counter
            // rather than restoring the one given at construction.
            mFaceId = mBody.Target.GetNextEntityId();
        }
        #endregion

        #region Internal Properties

        /// <summary>
        /// This gets the id of this face.
        /// </summary>
        internal uint FaceId
        {
            get { return mFaceId; }
        }
        #endregion
    }
}
