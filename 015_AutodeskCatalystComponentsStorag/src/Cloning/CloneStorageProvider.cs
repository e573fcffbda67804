/*
 * StorageProvider used for cloning. It keeps the base reading and writing but produces
 * CloneStorageStream instances, and it shares the identifier table of a role-model provider when
 * one is given.
 */
using System;
using Autodesk.Catalyst.Components.Storage.Binary;
using System.IO;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Cloning;

namespace Autodesk.Catalyst.Components.Storage.Cloning
{
    public class CloneStorageProvider : StorageProvider
    {
        private ClonePreparationContext mCloneContext;

        public CloneStorageProvider(StorageContext context, BinaryReader reader)
            : base(context, reader)
        {
        }

        public CloneStorageProvider(StorageContext context, BinaryWriter writer, ClonePreparationContext cloneContext)
            :
            base(context, writer)
        {
            mCloneContext = cloneContext;
        }

        public CloneStorageProvider(StorageProvider roleModel, StorageContext context, BinaryWriter writer, ClonePreparationContext cloneContext)
            :
            base(roleModel, context, writer, false)
        {
            mCloneContext = cloneContext;
        }

        /// <summary>
        /// Objects that are not IStorageObject are never cut off. For all others the answer comes
        /// from the clone preparation context supplied by the writing constructors.
        /// </summary>
        internal bool IsCutOff(Object clonedObject)
        {
            IStorageObject storageObject = clonedObject as IStorageObject;
            if (storageObject == null)
            {
                return false;
            }
            else
            {
                return mCloneContext.IsCutOff(storageObject);    
            }
        }

        internal override Base.IdentifierTable IdentifierTable
        {
            get
            {
                // With a role model present, both providers resolve identifiers through the role
                // model's single table instead of this provider's own.
                if (RoleModel != null)
                {
                    return RoleModel.IdentifierTable;
                }
                else
                {
                    return base.IdentifierTable;
                }
            }
        }

        /// <summary>
        /// Every stream this provider creates is a CloneStorageStream bound to it.
        /// </summary>
        protected override IStorageStream CreateStorageStream()
        {
            return new CloneStorageStream(this);
        }
    }
}
