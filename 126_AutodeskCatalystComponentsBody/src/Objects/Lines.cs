using System.Collections.Generic;
using Autodesk.Catalyst.Components.Interfaces.Types;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Core.Utility;

namespace Autodesk.Catalyst.Components.Body.Objects
{
    /// <summary>
    /// No legacy storage type, so only the current format is read.
    /// </summary>
    [Autodesk.Catalyst.Components.Core.Storage.MetadataType(LegacyStorageType = null)]
    public class Lines : Entities<Line>
    {
        #region Constructors/Destructor

        public Lines(Body body)
            : base(body)
        {
        }

        public Lines(IRegisteredTypeActivationContext context)
            : base(context) { }

        #endregion

        #region Entities Class Overrides

        /// <summary>
        /// The line is stored first so the coalesced lists see it as a member when notified.
        /// </summary>
        public override void Add(Line entity)
        {
            base.Add(entity);

            Body.CoalescedLineLists.EntityAdded(entity);
        }
        /// <summary>
        /// Used internally to remove the specified line form us.
        /// </summary>
        /// <param name="entity">The line to remove.</param>
        public override void Remove(Line entity)
        {
            // The coalesced lists are told before removal, while the line is still a member;
            // clearing the payload last stops modified events after it leaves.
            Body.CoalescedLineLists.EntityRemoved(entity);

            // Default remove behavior
            base.Remove(entity);

            // Stop the modified events from coming though
            entity.UpdatePayload(null);
        }
        #endregion
        #region IStorageObject Overrides

        /// <summary>
        /// See <see cref="IStorageObject.Save(IStorageContext)"/>.
        /// </summary>
        public override void Save(IStorageContext context)
        {
            // Base data is written inside an "Entities" section; Load must push the same name to
            // read it back.
            context.CurrentStream.PushBase("Entities");
            // Call base class
            base.Save(context);

            context.CurrentStream.PopBase();
        }

        /// <summary>
        /// See <see cref="IStorageObject.Load(IStorageContext)"/>.
        /// </summary>
        public override void Load(IStorageContext context)
        {
            // Only object version 0 is read; any other version loads nothing and leaves the
            // collection empty.
            ulong objVersion = context.CurrentObject.StorageObjectVersion;

            if (0 == objVersion)
            {
                // Load our lines
                context.CurrentStream.PushBase("Entities");
                // Call base class
                base.Load(context);
                // Pop must pair with the push above, or later reads use the wrong stream base.
                context.CurrentStream.PopBase();
            }
        }

        #endregion
    }
}
