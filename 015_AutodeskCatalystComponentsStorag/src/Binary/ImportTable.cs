/*
 * Keeps a pool of import records for storage providers that content was imported from. Each record
 * holds an import count, the provider's identifier, an embedded storage type and a descriptor.
 * ImportTable finds or creates a record when an import is added. It lowers the count when an
 * import is removed, and hands the identifier back once the count reaches zero. Saving writes a
 * table version before the base pool's data. Loading reads that version and passes it to the base
 * pool's Load, and ImportTableEntry's Load uses the same number to choose which fields to read.
 */
using System;
using System.IO;
using Autodesk.Catalyst.Components.Storage.Binary;
using Autodesk.Catalyst.Components.Interfaces.Storage;

namespace Autodesk.Catalyst.Components.Storage.Binary
{
    /// <summary>
    /// HasTypeFlag (1) adds the embedded storage type field to each entry's stored layout, and the
    /// Initial layout (0) has no such field.
    /// </summary>
    public enum StorageImportTableStorageVersions
    {
        Initial         = 0,
        HasTypeFlag     = 1,
        Current         = HasTypeFlag
    }
}

namespace Autodesk.Catalyst.Components.Storage.Base
{
    /// <summary>
    /// One import record. Its identifier is the pool key, and the import count decides whether the
    /// entry counts as used.
    /// </summary>
    internal class ImportTableEntry : IPoolEntry
    {
        #region Private Members

        /// <summary>
        /// Tag byte written ahead of a file descriptor's filename. A zero tag means there is no
        /// descriptor and no string follows.
        /// </summary>
        private const byte kFileDescriptor              = 1;

        /// <summary>
        /// Tag byte written ahead of an embedded child storage descriptor's Guid text.
        /// </summary>
        private const byte kEmbeddedChildStorage        = 2;

        private uint mIdentifier;
        
        private uint mNumberOfImports;

        EmbeddedStorageType mStorageType;

        /// <summary>
        /// Stays Guid.Empty until the provider constructor, a setter or Load assigns it.
        /// </summary>
        Guid mStorageProviderIdentifier = Guid.Empty;

        private StorageProviderDescriptor mStorageProviderDescriptor;

        #endregion

        #region Constructors and Finalizers

        /// <summary>
        /// Creates an entry with default fields, whose values come only from IPoolEntry.Load or the
        /// property setters.
        /// </summary>
        public ImportTableEntry()
        {
        }

        /// <summary>
        /// The count starts at 0 and StorageType stays at its default. The caller increments the
        /// count after adding the entry.
        /// </summary>
        public ImportTableEntry(uint identifier, IStorageProvider storageProvider)
        {
            mIdentifier = identifier;
            mStorageProviderIdentifier = storageProvider.UniqueIdentifier;
            mStorageProviderDescriptor = storageProvider.Context.Descriptor;
        }

        #endregion

        #region Properties

        public uint Identifier
        {
            get { return (mIdentifier); }
        }

        public uint NumberOfImports
        {
            get { return (mNumberOfImports); }
        }

        public EmbeddedStorageType StorageType
        {
            get { return (mStorageType); }
            set { mStorageType = value; }
        }

        public Guid StorageProviderIdentifier
        {
            get { return (mStorageProviderIdentifier); }
            set { mStorageProviderIdentifier = value; }
        }

        public StorageProviderDescriptor StorageProviderDescriptor
        {
            get { return (mStorageProviderDescriptor); }
            set { mStorageProviderDescriptor = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The count stops rising once it equals 65535 (UInt16.MaxValue), even though the field is
        /// a uint.
        /// </summary>
        public void IncrementNumberOfImports()
        {
            if (UInt16.MaxValue != mNumberOfImports)
                mNumberOfImports++;
        }

        /// <summary>
        /// The count stops at zero, so an extra decrement leaves it at 0 and never wraps around.
        /// </summary>
        public void DecrementNumberOfImports()
        {
            if (mNumberOfImports > 0)
                mNumberOfImports--;
        }

        #endregion

        #region Internal - Methods

        /// <summary>
        /// Writes a one-byte kind tag followed by a string; any other descriptor type writes
        /// only a zero tag byte, with no string after it.
        /// </summary>
        internal void SaveDescriptor(BinaryWriter writer)
        {
            if (mStorageProviderDescriptor is StorageProviderDescriptorFile)
            {
                StorageProviderDescriptorFile fd = mStorageProviderDescriptor as StorageProviderDescriptorFile;

                writer.Write(kFileDescriptor);
                // BinaryWriter writes the string with a length prefix, and BinaryReader.ReadString
                // in LoadDescriptor reads it back the same way.
                writer.Write(fd.Filename);
            }
            else if (mStorageProviderDescriptor is StorageProviderDescriptorEmbeddedChildStorage)
            {
                StorageProviderDescriptorEmbeddedChildStorage ed = mStorageProviderDescriptor as StorageProviderDescriptorEmbeddedChildStorage;

                writer.Write(kEmbeddedChildStorage);
                writer.Write(ed.Guid.ToString());
            }
            else
            {
                writer.Write((byte) 0);
            }
        }

        /// <summary>
        /// Reads the tag written by SaveDescriptor. For tag 0 or any unknown tag, no string is read
        /// and the current descriptor is left unchanged.
        /// </summary>
        internal void LoadDescriptor(BinaryReader reader, EmbeddedStorageType storageType)
        {
            byte d = reader.ReadByte();

            switch (d)
            {
                case kFileDescriptor:
                {
                    string filename = reader.ReadString();
                    mStorageProviderDescriptor = new StorageProviderDescriptorFile(filename);
                }
                break;

                case kEmbeddedChildStorage:
                {
                    // Parses the text that SaveDescriptor produced with Guid.ToString. The storage
                    // type passed in comes from the entry, because the stored descriptor does not
                    // contain it.
                    Guid embeddedGuid = new Guid(reader.ReadString());
                    mStorageProviderDescriptor = new StorageProviderDescriptorEmbeddedChildStorage(embeddedGuid, storageType);
                }
                break;

                default:
                break;
            }
        }

        #endregion

        #region IPoolEntry Members

        /// <summary>
        /// Import entries always report that they are saved.
        /// </summary>
        bool IPoolEntry.Saved
        {
            get { return (true); }
        }

        /// <summary>
        /// An entry whose count has fallen to zero reports that it is unused.
        /// </summary>
        bool IPoolEntry.Used
        {
            get { return (0 != NumberOfImports); }
        }

        uint IPoolEntry.Identifier
        {
            get { return (Identifier); }
        }

        /// <summary>
        /// Writes fields in the HasTypeFlag layout: identifier, import count, storage type as a
        /// uint, provider Guid as text, then the tagged descriptor. This field order must match
        /// what Load reads.
        /// </summary>
        void IPoolEntry.Save(BinaryWriter writer)
        {
            writer.Write(mIdentifier);
            writer.Write(mNumberOfImports);
            writer.Write((uint) mStorageType);
            writer.Write(mStorageProviderIdentifier.ToString());

            SaveDescriptor(writer);
        }

        /// <summary>
        /// Any version other than HasTypeFlag, including unknown ones, is read in the Initial
        /// layout. That layout has no storage type field, so the type is set to None and the
        /// descriptor is built with None.
        /// </summary>
        void IPoolEntry.Load(BinaryReader reader, ulong version)
        {
            StorageImportTableStorageVersions v = (StorageImportTableStorageVersions)version;

            switch (v)
            {
                case StorageImportTableStorageVersions.HasTypeFlag:
                {
                    mIdentifier = reader.ReadUInt32();
                    mNumberOfImports = reader.ReadUInt32();
                    mStorageType = (EmbeddedStorageType) reader.ReadUInt32();
                    string g = reader.ReadString();
                    mStorageProviderIdentifier = new Guid(g);

                    LoadDescriptor(reader, mStorageType);
                }
                break;

                // Retained for regression purposes.

                case StorageImportTableStorageVersions.Initial:
                default:
                {
                    mIdentifier = reader.ReadUInt32();
                    mNumberOfImports = reader.ReadUInt32();
                    string g = reader.ReadString();
                    mStorageType = EmbeddedStorageType.None;
                    mStorageProviderIdentifier = new Guid(g);

                    LoadDescriptor(reader, mStorageType);
                }
                break;
            }
        }

        #endregion

        #region Operators

        /// <summary>
        /// A null entry gives record id 0, Guid.Empty, zero imports and a null descriptor.
        /// </summary>
        public static implicit operator StorageProviderImportRecord(ImportTableEntry rhs)
        {
            //
            // NOTE: implicit conversion operators are expected to produce a valid result
            //       or throw an exception. The fallback case for null references will
            //       generate a safe and invalid version of the structure for use.
            //

            return new StorageProviderImportRecord
            {
                ImportRecordId = (rhs == null) ? 0 : rhs.Identifier,
                StorageProviderIdentifier = (rhs == null) ? Guid.Empty : rhs.StorageProviderIdentifier,
                StorageProviderImports = (rhs == null) ? 0 : rhs.NumberOfImports,
                StorageProviderDescriptor = (rhs == null) ? null : rhs.StorageProviderDescriptor
            };
        }

        #endregion
    }

    /// <summary>
    /// Pool of import entries keyed by their uint identifiers. Identifiers are obtained and
    /// returned through AcquireIdentifier and RecycleIdentifier.
    /// </summary>
    internal class ImportTable : Pool<ImportTableEntry>
    {
        #region Constructors and Finalizer

        public ImportTable()
        {
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Scans every entry and keeps the last one whose provider Guid matches. If the provider's
        /// descriptor is not an embedded child storage, the Guid alone decides the match. Otherwise
        /// the entry's descriptor must also be == to the provider's descriptor. Returns null when
        /// nothing matches.
        /// </summary>
        internal ImportTableEntry GetEntryForStorageProvider(IStorageProvider provider)
        {
            ImportTableEntry entry = null;

            foreach (ImportTableEntry e in this)
            {
                if (e.StorageProviderIdentifier == provider.UniqueIdentifier)
                {
                    StorageProviderDescriptorEmbeddedChildStorage eed = provider.Context.Descriptor as StorageProviderDescriptorEmbeddedChildStorage;

                    // NOTE: There may be situations, in which two StorageProvider instances with the same Id are created
                    //       at any point creating a pair which have different StorageProviderDescriptor instances, however
                    //       at this time the EmbeddedStorageProvider however barricades that from happening.

                    if (eed == null || e.StorageProviderDescriptor == eed)
                    {
                        entry = e;
                    }
                }
            }

            return (entry);
        }

        /// <summary>
        /// Returns null for an identifier the pool does not contain, so the indexer is never
        /// reached with a missing key.
        /// </summary>
        internal ImportTableEntry GetEntryForStorageProviderIdentifier(uint identifier)
        {
            ImportTableEntry entry = null;

            if (this.Contains(identifier))
                entry = this[identifier];

            return (entry);
        }

        /// <summary>
        /// Example: the first import from a provider creates an entry with a fresh identifier and a
        /// count of 0, and the increment makes it 1. A second import finds that entry and raises
        /// the count to 2.
        /// </summary>
        internal void IncrementImports(IStorageProvider provider)
        {
            ImportTableEntry entry = GetEntryForStorageProvider(provider);

            if (entry == null)
            {
                entry = new ImportTableEntry(AcquireIdentifier(), provider);
                Add(entry);
            }

            entry.IncrementNumberOfImports();
        }

        /// <summary>
        /// An unknown provider is ignored. When the count drops from 1 to 0, the identifier goes to
        /// RecycleIdentifier and the entry reports that it is unused.
        /// </summary>
        internal void DecrementImports(IStorageProvider provider)
        {
            ImportTableEntry entry = GetEntryForStorageProvider(provider);

            if (entry == null)
                return;

            entry.DecrementNumberOfImports();

            if (entry.NumberOfImports == 0)
            {
                RecycleIdentifier(entry.Identifier);
            }
        }

        #endregion

        #region Protected Methods - Pool

        /// <summary>
        /// The table version is written as a ulong ahead of the pool data. This is the value Load
        /// reads first.
        /// </summary>
        internal override void Save(BinaryWriter writer)
        {
            writer.Write((ulong)StorageImportTableStorageVersions.Current);
            base.Save(writer);
        }

        /// <summary>
        /// Versions 0 and 1 both pass the raw value on to the base Load, which lets entries pick
        /// their layout. Any other version value reads nothing past the version number.
        /// </summary>
        internal void Load(BinaryReader reader)
        {
            ulong u = reader.ReadUInt64();

            StorageImportTableStorageVersions v = (StorageImportTableStorageVersions)u;

            switch (v)
            {
                // Retained for regression purposes.

                case StorageImportTableStorageVersions.Initial:
                {
                    base.Load(reader, u);
                }
                break;

                case StorageImportTableStorageVersions.HasTypeFlag:
                {
                    base.Load(reader, u);
                }
                break;
            }
        }

        #endregion
    }
}
