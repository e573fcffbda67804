/*
 * Base for collections of coalesced entities, where each coalesced item of type CT groups
 * participant records that point at ordinary entities of type T. Subclasses supply the participant
 * lists and the reactions to entity add, remove, payload and material changes through the
 * protected abstract hooks; the internal Entity* methods simply forward to those hooks. Coalesce
 * empties the collection and rebuilds it through OnCoalesce, unless it is held off by suspension
 * or by the owning document translating or updating. A reverse lookup finds which coalesced item
 * holds a given entity, and an adorner is kept per entity to mark uncoalesced entities in the
 * active document.
 */
using System;
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Body.Adorners;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Types;

namespace Autodesk.Catalyst.Components.Body.Objects
{
    internal abstract class CoalescedEntities<CT, T, PT> : Entities<CT>
        where CT : Entity
        where T : Entity
        where PT : CoalescedEntityParticipant<T>
    {
        #region Construction
        internal CoalescedEntities(Body body)
            : base(body)
        {}

        internal CoalescedEntities(IRegisteredTypeActivationContext context)
            : base(context)
        {}
        #endregion

        internal abstract List<PT> GetParticipants(CT coalescedEntity);

        /// <summary>
        /// Comparison for List.Sort that orders coalesced items by ascending participant count; for
        /// example, items with 8 and 6 participants sort as 6, then 8.
        /// </summary>
        private int SmallestFirst(CT left, CT right)
        {
            List<PT> leftParticipants = GetParticipants(left);
            List<PT> rightParticipants = GetParticipants(right);
            return leftParticipants.Count.CompareTo(rightParticipants.Count);
        }

        internal void EntityPayloadUpdated(T entity)
        {
            OnEntityPayloadUpdated(entity);
        }

        internal void EntityMaterialUpdated(T entity)
        {
            OnEntityMaterialUpdated(entity);
        }

        internal void EntityAdded(T entity)
        {
            OnEntityAdded(entity);
        }

        internal void EntityRemoved(T entity)
        {
            OnEntityRemoved(entity);
        }

        protected abstract void OnEntityPayloadUpdated(T entity);
        protected abstract void OnEntityMaterialUpdated(T entity);
        protected abstract void OnEntityAdded(T entity);
        protected abstract void OnEntityRemoved(T entity);

        /// <summary>
        /// Clear runs first, so even a call that returns early leaves the collection empty; passing
        /// bForce as true skips both checks and always reaches OnCoalesce.
        /// </summary>
        internal void Coalesce(bool bForce)
        {
            Clear();

            if (!bForce)
            {
                if (CoalescingSuspended)
                {
                    return;
                }

                // The translation check applies only when the body's owner is a component
                // definition whose document supports translation; otherwise coalescing goes ahead.
                IComponentDefinition compDef = Body.Owner as IComponentDefinition;
                if (compDef != null)
                {
                    ITranslationSupport translation = compDef.Document as ITranslationSupport;
                    if (translation != null)
                    {
                        if (translation.Translating || translation.Updating)
                        {
                            return;
                        }
                    }
                }
            }
            OnCoalesce();
        }

        internal void Coalesce()
        {
            Coalesce(false);
        }

        protected abstract void OnCoalesce();

        /// <summary>
        /// Adds at most one adorner per entity, tracked in mAdornments, but asks the active
        /// document to redraw on every call.
        /// </summary>
        protected void ShowUncoalescedEntity(Entity entity)
        {
            Application app = Application.ApplicationInstance;

            if (!mAdornments.ContainsKey(entity))
            {
                Adorner adorner = new CoalescedModificationAdorner<CT>(
                                                            new Core.Utility.PathedObject(entity),
                                                            null);
                app.ActiveDocument.Adorners.Add(adorner);
                mAdornments.Add(entity, adorner);
            }

            app.ActiveDocument.DrawLater();
        }
        
        /// <summary>
        /// Unknown entities are ignored; a found adorner is removed from both the document and
        /// mAdornments, so a later Show call adds a new one.
        /// </summary>
        protected void HideUncoalescedEntity(Entity entity)
        {
            Adorner foundAdorner;
            if( mAdornments.TryGetValue(entity, out foundAdorner ))
            {
                Application.ApplicationInstance.ActiveDocument.Adorners.Remove(foundAdorner);
                mAdornments.Remove(entity);
            }
        }

        /// <summary>
        /// Suspensions nest: each call must be matched by a ResumeCoalescing call before
        /// Coalesce(false) rebuilds again.
        /// </summary>
        public void SuspendCoalescing()
        {
            ++mSuspendCount;
        }

        public void ResumeCoalescing()
        {
            // The count is clamped at zero, so extra resumes do no harm; two suspends followed by
            // three resumes leave 0, and a single later suspend suspends coalescing again.
            --mSuspendCount;
            if (mSuspendCount < 0)
            {
                mSuspendCount = 0;
            }
        }

        public bool CoalescingSuspended
        {
            get { return (mSuspendCount > 0); }
        }

        /// <summary>
        /// Searches small coalesced items in a first pass and defers any item with
        /// muParticipantSizeLimit (5) or more participants, then searches the deferred items in
        /// ascending size. For example, with items holding 3, 8 and 6 participants, the 3 is
        /// scanned at once, then 6, then 8. A null participant list on any item ends the whole
        /// search with null.
        /// </summary>
        public CT GetCoalescedEntityForEntity(T entity)
        {
            List<CT> sizeReduced = new List<CT>();
            foreach( CT coalesced in this )
            {
                List<PT> participants = GetParticipants(coalesced);
                if (participants == null)
                {
                    return null;
                }

                if (participants.Count < muParticipantSizeLimit )
                {
                    foreach( PT participant in participants )
                    {
                        if (participant.Entity == entity)
                        {
                            return coalesced;
                        }
                    }
                }
                else
                {
                    sizeReduced.Add(coalesced);
                }
            }

            if (sizeReduced.Count == 0)
            {
                return null;
            }

            sizeReduced.Sort(SmallestFirst);
            // Every set-aside item is searched, smallest first; null is returned when none of
            // them holds the entity.
            for (int index = 0; index < sizeReduced.Count; ++index)
            {
                CT candidate = sizeReduced[index];
                List<PT> participants = GetParticipants(candidate);
                foreach (PT participant in participants)
                {
                    if (participant.Entity == entity)
                    {
                        return candidate;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// True when the collection holds at least one coalesced item.
        /// </summary>
        public bool Coalesced
        {
            get { return Count > 0; }
        }

        private const int muParticipantSizeLimit = 5;
        private int mSuspendCount;
        private Dictionary<Entity, Adorner> mAdornments = new Dictionary<Entity, Adorner>();

        #region Storage, Serialization & Evolution
        public override void Save(IStorageContext context)
        {
            context.CurrentStream.PushBase("Entities");
            base.Save(context);
            context.CurrentStream.PopBase();
        }

        /// <summary>
        /// Only version 0 is read, nested under the "Entities" base scope that Save writes; any
        /// other version loads nothing here.
        /// </summary>
        public override void Load(IStorageContext context)
        {
            ulong storageObjectVersion = context.CurrentObject.StorageObjectVersion;
            switch (storageObjectVersion)
            {
            case 0:
                {
                    context.CurrentStream.PushBase("Entities");
                    base.Load(context);
                    context.CurrentStream.PopBase();
                }
                break;
            default:
                {
                    //unrecognized version 
                }
                break;
            }
        }
        #endregion
    }
}
