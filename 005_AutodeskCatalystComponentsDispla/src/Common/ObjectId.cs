using Autodesk.Catalyst.Components.Interfaces.Storage;
using System;

namespace Autodesk.Catalyst.Components.Display.Common
{
    using Autodesk.Catalyst.Components.Display.Attributes;

    /// <summary>
    /// Unique object identifier for objects with a display component
    /// </summary>
    public abstract class ObjectId : StorageObject, ICloneable
    {
        /// <summary>
        /// Constructor with a storage provider
        /// </summary>
        /// <param name="provider"></param>
        public ObjectId(IStorageProvider provider) : base(provider)
        {
        }

        /// <summary>
        /// Runtime object id. This id live only for their corresponding session. If you need 
        /// an object id to reference across session, look at the UniqueIdentifier property.
        /// </summary>
        public uint Id
        {
            // Returns the session-only runtime id. It is not stable across sessions, so anything
            // persisted should key on UniqueIdentifier instead.
            get { return mObjectId; }
            // The setter is internal, so only code in this assembly can assign the runtime id.
            // Derived types outside it can still write mObjectId directly.
            internal set { mObjectId = value; }
        }

        /// <summary>
        /// Derived object's unique identifier. This must be consistent across session. This Identifier
        /// attempt to uniquely identify a class of object it refer to. This is intended to be used for
        /// uniquily identifying object across session. The object that use this id also serve as another
        /// layer of indirection for object that share the same key across sessions, and it also enforce
        /// overwrite and write protections.
        /// </summary>
        public abstract Guid UniqueIdentifier { get; }

        /// <summary>
        /// Snapshot version of this id. The object this id remain attach wont change as long as this
        /// id remain attached.
        /// </summary>
        public abstract object Clone();

        /// <summary>
        /// Constructor for registered type context
        /// </summary>
        /// <param name="context">Type Activation Context</param>
        public ObjectId(Interfaces.Types.IRegisteredTypeActivationContext context) : base(context)
        {

        }

        /// <summary>
        /// Runtime object id
        /// </summary>
        protected uint mObjectId;
    }
}
