using System;
using System.Collections.Generic;
using System.IO;

using Autodesk.Catalyst.Components.Interfaces.Storage;

namespace Autodesk.Catalyst.Components.Storage.Base
{
    /// <summary>
    /// Entry in the object table. Represents a reference from an object to where the object boundary/ownership exists in the file.
    /// </summary>
    internal class ObjectTableEntry
    {
        /// <summary>
        /// Used for identified objects that do not yet have a marker, so MarkerIdentifier stays
        /// zero.
        /// </summary>
        public ObjectTableEntry(IStorageObjectIdentified value)
        {
            mObject = value;
            mObjectIdentifier = value.Identification.UniqueIdentifier;
        }

        /// <summary>
        /// ObjectIdentifier stays zero for objects that do not implement IStorageObjectIdentified.
        /// Zero means unidentified throughout this table.
        /// </summary>
        public ObjectTableEntry(Object value, MarkerTableEntry marker)
        {
            mObject = value;
            mMarkerIdentifier = marker.MarkerIdentifier;
            IStorageObjectIdentified identifiedObject = value as IStorageObjectIdentified;
            if (null != identifiedObject)
            {
                mObjectIdentifier = identifiedObject.Identification.UniqueIdentifier;
            }
        }

        public Object Object
        {
            get
            {
                return mObject;
            }
            set
            {
                mObject = value;
            }
        }

        public uint MarkerIdentifier
        {
            get
            {
                return mMarkerIdentifier;
            }
            set
            {
                mMarkerIdentifier = value;
            }
        }

        public uint ObjectIdentifier
        {
            get
            {
                return mObjectIdentifier;
            }
            set
            {
                mObjectIdentifier = value;
            }
        }

        private Object mObject;
        private uint mMarkerIdentifier;
        private uint mObjectIdentifier;
    }

    /// <summary>
    /// An object table keeps track of various things:
    ///		1. maps objects (including both identified and unidentified) to unique entries (duplication to own index, but a nice cache to have)
    ///     2. identified maps objects to marker (so we know which bucket they're stored in).
    /// </summary>
    internal class ObjectTable
    {
        public ObjectTable()
        {
            mEntriesByObject = new Dictionary<object, ObjectTableEntry>();
            mEntriesByMarker = new Dictionary<uint, ObjectTableEntry>();
            mEntriesByIdentifier = new Dictionary<uint, ObjectTableEntry>();
        }

        /// <summary>
        /// Accessors
        /// </summary>
        public IEnumerable<ObjectTableEntry> EntriesByObject { get { return mEntriesByObject.Values; } }
        public ulong EntriesByObjectCount { get { return (ulong)mEntriesByObject.Count; } }
        public IEnumerable<ObjectTableEntry> EntriesByMarker { get { return mEntriesByMarker.Values; } }
        public ulong EntriesByMarkerCount { get { return (ulong)mEntriesByMarker.Count; } }
        public IEnumerable<ObjectTableEntry> EntriesByIdentifier { get { return mEntriesByIdentifier.Values; } }
        public ulong EntriesByIdentifierCount { get { return (ulong)mEntriesByIdentifier.Count; } }

        /// <summary>
        /// Given an object, retrieve the matching object table entry.
        /// </summary>
        /// <param name="value">Objectin question.</param>
        /// <param name="bForSave">True for save.</param>
        /// <returns>ObjectTableEntry</returns>
        internal ObjectTableEntry GetEntryForObject(Object value, bool bForSave = false)
        {
            ObjectTableEntry entry = null;

            // Relieve the facility from having to resolve handles, since we're likely to call it with a StorageHandle instance
            if (value is IStorageObjectHandle)
            {
                IStorageObjectHandle handle = value as IStorageObjectHandle;
                value = handle.Target;
            }

            if (mEntriesByObject.TryGetValue(value, out entry) == false)
            {
                if (!bForSave)
                {
                    // Try look up based upon an identifier first
                    if (value is IStorageObjectIdentified)
                    {
                        entry = GetEntryForIdentifier((value as IStorageObjectIdentified).Identification.UniqueIdentifier);
                    }

                    // If this didn't work, maybe its a non-identified object, but that we have already seen?
                    if (null == entry)
                    {
                        foreach (ObjectTableEntry marker in mEntriesByMarker.Values)
                        {
                            // Uses reference equality because the comparison is between
                            // Object-typed values.
                            if (marker.Object == value)
                            {
                                entry = marker;
                                break;
                            }
                        }
                    }

                    if (null != entry)
                    {
                        mEntriesByObject[entry.Object] = entry;
                    }
                }
            }

            return entry;
        }

        /// <summary>
        /// Given a marker, resolve to the matching object table entry.
        /// </summary>
        /// <param name="marker">Marker entry.</param>
        /// <returns>ObjectTableEntry.</returns>
        internal ObjectTableEntry GetEntryForMarker(MarkerTableEntry marker)
        {
            ObjectTableEntry entry = null;
            mEntriesByMarker.TryGetValue(marker.MarkerIdentifier, out entry);
            return entry;
        }

        /// <summary>
        /// Given some identifier, resolve to the matching object table entry.
        /// </summary>
        /// <param name="identifier">Object's identifier.</param>
        /// <returns>ObjectTableEntry.</returns>
        internal ObjectTableEntry GetEntryForIdentifier(uint identifier)
        {
            ObjectTableEntry entry = null;
            mEntriesByIdentifier.TryGetValue(identifier, out entry);
            return entry;
        }

        /// <summary>
        /// Associate an object to a table entry.
        /// </summary>
        /// <param name="value">Object for this entry.</param>
        /// <param name="marker">To mark the entry.</param>
        /// <param name="bForRead">Flag for read.</param>
        /// <returns>ObjectTableEntry.</returns>
        internal ObjectTableEntry SetMarkerForObject(Object value, MarkerTableEntry marker, bool bForRead)
        {
            ObjectTableEntry entry = null;

            // When reading, the object map is not touched, so a new entry is always created. The
            // new entry is indexed only by marker and identifier.
            if (bForRead == false)
            {
                if (mEntriesByObject.TryGetValue(value, out entry) == false)
                {
                    entry = new ObjectTableEntry(value, marker);
                    mEntriesByObject[entry.Object] = entry;
                }
                else
                {
                    entry.MarkerIdentifier = marker.MarkerIdentifier;
                }
            }
            if (null == entry)
            {
                entry = new ObjectTableEntry(value, marker);
            }

            // A reused marker identifier overwrites the older entry.
            mEntriesByMarker[entry.MarkerIdentifier] = entry;
            // Zero identifiers are never indexed.
            if (entry.ObjectIdentifier > 0)
            {
                mEntriesByIdentifier[entry.ObjectIdentifier] = entry;
            }
            return entry;
        }

        internal ObjectTableEntry SetMarkerForObject(Object value, MarkerTableEntry marker)
        {
            return SetMarkerForObject(value, marker, false);
        }

        internal ObjectTableEntry SetIdentifierForObject(IStorageObjectIdentified value, uint identifier)
        {
            ObjectTableEntry entry = null;

            // Manage identification of the objects themselves. Each of this object table entries are also identifiable.
            if (mEntriesByObject.TryGetValue(value, out entry) == false)
            {
                entry = new ObjectTableEntry(value);
                // Add does not throw here, because TryGetValue has just shown the key is missing.
                mEntriesByObject.Add(entry.Object, entry);
            }
            // The entry is indexed under the identifier passed in, which may differ from the one
            // stored on the entry.
            mEntriesByIdentifier[identifier] = entry;

            if (entry.MarkerIdentifier > 0)
            {
                // Entries without a marker, such as those built from the identified-object
                // constructor, are not indexed by marker.
                mEntriesByMarker[entry.MarkerIdentifier] = entry;
            }

            return entry;
        }

        internal void RemoveEntryByIdentifier(uint identifier)
        {
            ObjectTableEntry entry = null;
            if (mEntriesByIdentifier.TryGetValue(identifier, out entry))
            {
                // The identifier is cleared so that any remaining references to the entry treat it
                // as unidentified.
                entry.ObjectIdentifier = 0;

                mEntriesByIdentifier.Remove(identifier);
                mEntriesByMarker.Remove(entry.MarkerIdentifier);
                mEntriesByObject.Remove(entry.Object);
            }
        }

        /// <summary>
        /// Placeholder methods to maintain facility; note, we receive at the end of the file table what we serialize out.
        /// </summary>
        internal void Save(BinaryWriter writer)
        {
            // No-Op
            writer.Write((ulong)0);
        }

        /// <summary>
        /// Reading the no-op
        /// </summary>
        /// <param name="reader"></param>
        internal void Load(BinaryReader reader)
        {
            // The value is read only to keep the stream aligned with what Save wrote.
            ulong ignored = reader.ReadUInt64();

            // No-Op
        }

        /// <summary>
        /// Data.
        /// </summary>
        private Dictionary<object, ObjectTableEntry> mEntriesByObject;
        private Dictionary<uint, ObjectTableEntry> mEntriesByMarker;
        private Dictionary<uint, ObjectTableEntry> mEntriesByIdentifier;
    }
}
