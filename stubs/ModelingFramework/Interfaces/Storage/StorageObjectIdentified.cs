// Stand-in for the modelling framework: a stored object with an identifier unique in its storage
// (handed out by the storage's identifiers when first asked for, as when the object is first
// written); copies prepare and fix up through the cloning contexts.
using Autodesk.Catalyst.Components.Interfaces.Cloning;
using Autodesk.Catalyst.Components.Interfaces.Types;

namespace Autodesk.Catalyst.Components.Interfaces.Storage
{
    public abstract class StorageObjectIdentified : StorageObject, IStorageObjectIdentified, IStorageObjectCloneable
    {
        private StorageObjectIdentificationRecord mIdentification;

        protected StorageObjectIdentified(IStorageProvider storageProvider)
            : base(storageProvider)
        {
        }

        protected StorageObjectIdentified(IRegisteredTypeActivationContext context)
            : base(context)
        {
        }

        public StorageObjectIdentificationRecord Identification
        {
            get
            {
                IStorageProviderIdentifiers identifiers = StorageProvider as IStorageProviderIdentifiers;
                if (mIdentification.UniqueIdentifier == 0 && identifiers != null)
                    identifiers.AcquireIdentification(this);
                return mIdentification;
            }
            set { mIdentification = value; }
        }

        public virtual void PrepareForCloning(ClonePreparationContext context)
        {
        }

        public virtual void PostPasteFixup(PasteContainerContext context)
        {
        }
    }
}
