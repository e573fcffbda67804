/*
 * Records that a stored entity owns a span of payload indices, given by a first and last index
 * that callers may change later. It saves the entity as a storage handle followed by both indices,
 * and Load reads them back in the same order, but only for Version1.
 */
using Autodesk.Catalyst.Components.Core;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Interfaces;
using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Components.Interfaces.Names;
using Autodesk.Catalyst.Components.Interfaces.Traits;
using Autodesk.Catalyst.Components.Interfaces.Types;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Cloning;

namespace Autodesk.Catalyst.Components.Body.Objects
{
    internal class PayloadParticipant : StorageObject
    {
        /// <summary>
        /// Kept as a storage handle, and the Entity getter turns it back into an Entity with an
        /// explicit cast.
        /// </summary>
        private StorageObjectHandle<Entity> mEntity;
        private int mFirstPayloadIndex;
        private int mLastPayloadIndex;

        /// <summary>
        /// Built on the entity's storage provider, so the record lives in the same storage as the
        /// entity it describes.
        /// </summary>
        public PayloadParticipant(Entity entity, int firstPayloadIndex, int lastPayloadIndex)
            : base(entity._StorageProvider)
        {
            mEntity = entity;
            mFirstPayloadIndex = firstPayloadIndex;
            mLastPayloadIndex = lastPayloadIndex;
        }

        public PayloadParticipant(IRegisteredTypeActivationContext context)
            : base(context)
        {
        }

        public Entity Entity
        {
            get
            {
                return (Entity)mEntity;
            }
        }

        public int FirstPayloadIndex
        {
            get
            {
                return mFirstPayloadIndex;
            }
            set
            {
                mFirstPayloadIndex = value;
            }
        }

        public int LastPayloadIndex
        {
            get
            {
                return mLastPayloadIndex;
            }
            set
            {
                mLastPayloadIndex = value;
            }
        }

        /// <summary>
        /// The field names and their order must match those read in Load.
        /// </summary>
        public override void Save(IStorageContext context)
        {
            context.CurrentStream.SaveHandle<Entity>("Entity", mEntity);
            context.CurrentStream.SaveInt32("FirstPayloadIndex", mFirstPayloadIndex);
            context.CurrentStream.SaveInt32("LastPayloadIndex", mLastPayloadIndex);
        }

        public override void Load(IStorageContext context)
        {
            // Any version other than Version1 leaves the handle unset and both indices at their
            // default of zero.
            ulong version = context.CurrentObject.StorageObjectVersion;

            switch (version)
            {
                case (ulong)RegisteredTypeVersions.Version1:
                    context.CurrentStream.LoadHandle<Entity>("Entity", out mEntity);
                    context.CurrentStream.LoadInt32("FirstPayloadIndex", out mFirstPayloadIndex);
                    context.CurrentStream.LoadInt32("LastPayloadIndex", out mLastPayloadIndex);
                    break;
            }
        }
    }
}
