namespace Autodesk.Catalyst.Components.Storage.Base {
  using System;
	using System.IO;
	using System.Drawing.Imaging;

	using Autodesk.Catalyst.Components.Core;
	using Autodesk.Catalyst.Components.Interfaces;
	using Autodesk.Catalyst.Components.Interfaces.Storage;

	// Many of the implementation details in this file are heavily accented toward speed.  Namely, during data persistance, markers 
	// are stored for objects that are able to be saved, so that savability can be checked quickly post-scan.  These decisions
	// should be reconsidered with the advent of a true garbage collector -- which would be able to eliminate zombie objects:
	// the internal objects retained by INSavable objects that shouldn't be savable unless explictly connected to a named element
	// in the tree.  Alternative strategies include storing objects in scratch memory during the save process that have revert paths
	// to recover semantic information about whether an object is intended to be saved.

	/// <summary>
	/// Represents a single entry in an identifier table record set.
	/// </summary>
	internal class IdentifierTableEntry : IPoolEntry {
	  private StorageObjectIdentificationRecord mIdentification;
    private uint mMarkerIdentifier = 0;

		public IdentifierTableEntry() {
    }

	  /// <summary>
	  /// A new entry starts with marker 0, which counts as unused, so RemoveUnused drops it unless
	  /// a marker is set first.
	  /// </summary>
	  public IdentifierTableEntry(StorageObjectIdentificationRecord identification) {
	    mIdentification = identification;
      mMarkerIdentifier = 0;
    }

    public IdentifierTableEntry(IdentifierTableEntry other) {
      mIdentification = other.mIdentification;
      mMarkerIdentifier = other.mMarkerIdentifier;
    }

    public StorageObjectIdentificationRecord Identification {
      get {
        return mIdentification;
      }
      set {
        mIdentification = value;
      }
    }
    public uint MarkerIdentifier {
      get {
        return mMarkerIdentifier;
      }
      set {
        mMarkerIdentifier = value;
      }
    }

    /// <summary>
    /// Every entry is written on save, whether or not it is marked.
    /// </summary>
    bool IPoolEntry.Saved {
      get {
        return true;
      }
    }
    /// <summary>
    /// A nonzero marker means the entry was marked during the last scan. Unmarked entries are
    /// recycled by RemoveUnused.
    /// </summary>
    bool IPoolEntry.Used {
      get { 
        return 0 != MarkerIdentifier;
      }
    }
	  uint IPoolEntry.Identifier {
		  get {
        return Identification.UniqueIdentifier;
		  }
	  }

    /// <summary>
    /// Each entry takes 12 bytes: unique id, version id, marker, each as UInt32, in the same order
    /// Load reads them.
    /// </summary>
    void IPoolEntry.Save(BinaryWriter writer) {
      writer.Write(mIdentification.UniqueIdentifier);
      writer.Write(mIdentification.VersionIdentifier);
      writer.Write(mMarkerIdentifier);
    }

    void IPoolEntry.Load(BinaryReader reader, ulong fileVersio) {
      mIdentification.UniqueIdentifier = reader.ReadUInt32();
      mIdentification.VersionIdentifier = reader.ReadUInt32();
      mMarkerIdentifier = reader.ReadUInt32();
    }
	}

	/// <summary>
	/// A collection of identifier table entry objects.  Performs the functionality of management the minting
	/// of new object identifiers.
	/// </summary>
	internal class IdentifierTable : Pool<IdentifierTableEntry> {
		private ObjectTable mObjectTable;
		public IdentifierTable(ObjectTable objectTable) {
			mObjectTable = objectTable;
		}
    /// <summary>
    /// Copies the counters and clones each entry into this table. Existing entries are not cleared,
    /// so any identifier present in both tables makes Add throw.
    /// </summary>
    internal void Copy(IdentifierTable identifierTable) {
      mVoidIdentifier = identifierTable.mVoidIdentifier;
      mNextIdentifier = identifierTable.mNextIdentifier;
      mHighIdentifier = identifierTable.mHighIdentifier;
      foreach (IdentifierTableEntry other in identifierTable) {
        IdentifierTableEntry entry = new IdentifierTableEntry(other);
        Add(entry);
      }
    }

		/// <summary>
		/// Writes this table's own UInt64 version (0) ahead of the pool's version, so the stream
		/// carries two version headers.
		/// </summary>
		internal override void Save(BinaryWriter writer) {
			writer.Write(0UL);
      base.Save(writer);
		}

		/// <summary>
		/// Reads the outer version and loads the pool only for version 0. Any other version leaves
		/// the table empty after consuming 8 bytes.
		/// </summary>
		internal void Load(BinaryReader reader) {
			UInt64 version = reader.ReadUInt64();
			if (0UL == version) {
				Load(reader, version);
			}
		}

    /// <summary>
    /// The new record starts at version 0. The identifier is stored on the object, in this table
    /// and in the object table.
    /// </summary>
    internal IdentifierTableEntry Acquire(IStorageObjectIdentified identifiedObject) {
			UInt32 identifier = AcquireIdentifier();
			StorageObjectIdentificationRecord record;
      record.UniqueIdentifier = identifier;
      record.VersionIdentifier = 0;
			identifiedObject.Identification = record;
      IdentifierTableEntry entry = new IdentifierTableEntry(record);
      Add(entry);
      mObjectTable.SetIdentifierForObject(identifiedObject, record.UniqueIdentifier);
      return entry;
    }

		/// <summary>
		/// The object table entry is removed first, then the identifier is freed for reuse.
		/// </summary>
		internal void Recycle(uint identifier) {
		  mObjectTable.RemoveEntryByIdentifier(identifier);
      RecycleIdentifier(identifier);
		}
	}
}
