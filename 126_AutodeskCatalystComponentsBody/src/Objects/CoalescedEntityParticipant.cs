/*
 * Records one entity taking part in a coalesce and the span of coalesced indices it covers, from
 * FirstCoalescedIndex to LastCoalescedIndex, and stores the three values through the storage
 * stream. The entity is kept as a storage handle that converts implicitly to and from T, so
 * callers work with the entity itself. The range is set at construction and can later be replaced
 * in one step by UpdateRange.
 */
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Types;



namespace Autodesk.Catalyst.Components.Body.Objects
{
    internal class CoalescedEntityParticipant<T> : StorageObject where T : Entity
    {
        /// <summary>
        /// Held as a handle so that Save and Load can write and read it with SaveHandle and
        /// LoadHandle.
        /// </summary>
        private StorageObjectHandle<T> mEntity;
        private int mFirstCoalescedIndex;
        private int mLastCoalescedIndex;

        internal CoalescedEntityParticipant(T entity, int firstCoalescedIndex, int lastCoalescedIndex)
            : base(entity._StorageProvider)
        {
            mEntity = entity;
            mFirstCoalescedIndex = firstCoalescedIndex;
            mLastCoalescedIndex = lastCoalescedIndex;
        }

        /// <summary>
        /// Used when storage activates the object ahead of Load; until Load runs, the handle and
        /// both indices keep their default values.
        /// </summary>
        internal CoalescedEntityParticipant(IRegisteredTypeActivationContext context)
            : base(context)
        {
        }

        public T Entity
        {
            get
            {
                return mEntity;
            }
        }

        public int FirstCoalescedIndex
        {
            get
            {
                return mFirstCoalescedIndex;
            }
        }

        public int LastCoalescedIndex
        {
            get
            {
                return mLastCoalescedIndex;
            }
        }

        /// <summary>
        /// Replaces both ends together; nothing here checks that first is not greater than last.
        /// </summary>
        public void UpdateRange(int firstCoalescedIndex, int lastCoalescedIndex)
        {
            mFirstCoalescedIndex = firstCoalescedIndex;
            mLastCoalescedIndex = lastCoalescedIndex;
        }

        #region StorageObject

        public override void Save(IStorageContext context)
        {
            context.CurrentStream.SaveHandle<T>("Entity", mEntity);
            context.CurrentStream.SaveInt32("FirstCoalescedIndex", mFirstCoalescedIndex);
            context.CurrentStream.SaveInt32("LastCoalescedIndex", mLastCoalescedIndex);
        }

        public override void Load(IStorageContext context)
        {
            // Only version 0 is read; for any other version this returns without setting the
            // fields. The keys must match the ones Save writes.
            ulong version = context.CurrentObject.StorageObjectVersion;
            switch (version)
            {
                case 0:
                    context.CurrentStream.LoadHandle<T>("Entity", out mEntity);
                    context.CurrentStream.LoadInt32("FirstCoalescedIndex", out mFirstCoalescedIndex);
                    context.CurrentStream.LoadInt32("LastCoalescedIndex", out mLastCoalescedIndex);

                    return;
            }
        }

        #endregion //StorageObject
    }
}
