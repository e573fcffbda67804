using System.Collections.Generic;
using System.IO;

namespace Autodesk.Catalyst.Components.Storage.Base
{
    /// <summary>
    /// Marker table entry, used to identifier object boundary as well as object ownership.
    /// This table is a pool of marker information.
    /// </summary>
    internal class MarkerTableEntry : IPoolEntry
    {
        private uint mLocation;
        private uint mLength;

        /// <summary>
        /// This will tell us whether this marker's length includes any nested markers (like for a complex, etc.)
        /// We only store streams in bulk format that don't have mOwnLength > 0
        /// Using this information, we can say object O has length N, but actually own M bytes.
        /// When PNSS file loading, for example, this fact is utilized to break up streams that maybe belonged
        /// to an object at one time, but no longer do. This is a recovery case for circular reference corrupt files
        /// saved out to disk on older builds.
        /// </summary>
        private int mOwnLength;
        private uint mMarkerIdentifier;

        /// <summary>
        /// The parameterless constructor is used when an entry is filled by Load.
        /// </summary>
        public MarkerTableEntry()
        { }

        public MarkerTableEntry(uint identifier, uint location)
        {
            mMarkerIdentifier = identifier;
            mLocation = location;
        }

        internal uint Location
        {
            get
            {
                return mLocation;
            }
        }

        internal uint Length
        {
            get
            {
                return mLength;
            }
            set
            {
                mLength = value;
            }
        }

        internal int OwnLength
        {
            get
            {
                return mOwnLength;
            }
            set
            {
                mOwnLength = value;
            }
        }

        internal uint MarkerIdentifier
        {
            get
            {
                return mMarkerIdentifier;
            }
        }

        public static bool IsNullMarkerIdentifier(uint identifier)
        {
            return identifier == 0;
        }

        public static uint GetNullMarkerIdentifier()
        {
            return 0;
        }

        /// <summary>
        /// An identifier of zero is the null marker, so such entries count as neither saved nor
        /// used.
        /// </summary>
        bool IPoolEntry.Saved
        {
            get
            {
                return 0 != MarkerIdentifier;
            }
        }

        bool IPoolEntry.Used
        {
            get
            {
                return 0 != MarkerIdentifier;
            }
        }

        uint IPoolEntry.Identifier
        {
            get
            {
                return MarkerIdentifier;
            }
        }

        /// <summary>
        /// OwnLength and flags are not written here. Flags are saved separately by
        /// MarkerTable.Save, and OwnLength is rebuilt only while writing.
        /// </summary>
        void IPoolEntry.Save(BinaryWriter writer)
        {
            writer.Write(mMarkerIdentifier);
            writer.Write(mLocation);
            writer.Write(mLength);
        }

        void IPoolEntry.Load(BinaryReader reader, ulong fileVersion)
        {
            mMarkerIdentifier = reader.ReadUInt32();
            mLocation = reader.ReadUInt32();
            mLength = reader.ReadUInt32();
        }
    }

    /// <summary>
    /// Marker table.
    /// </summary>
    internal class MarkerTable : Pool<MarkerTableEntry>
    {
        public MarkerTable()
        {
            mMarkerStack = new Stack<MarkerTableEntry>();
            mMarkerFlagsMap = new Dictionary<uint, MarkerTableEntryFlags>();
        }

        /// <summary>
        /// Gets the flags for the given marker table entry.
        /// </summary>
        /// <param name="entry">Entry of interest.</param>
        /// <returns> MarkerTableEntryFlags. </returns>
        public MarkerTableEntryFlags GetMarkerFlags(MarkerTableEntry entry)
        {
            if (mMarkerFlagsMap.ContainsKey(entry.MarkerIdentifier))
            {
                return mMarkerFlagsMap[entry.MarkerIdentifier];
            }

            return MarkerTableEntryFlags.None;
        }

        /// <summary>
        /// To set marker table flags.
        /// </summary>
        /// <param name="entry">Marker entry.</param>
        /// <param name="flags">Label for the flags.</param>
        public void SetMarkerFlags(MarkerTableEntry entry, MarkerTableEntryFlags flags)
        {
            // Zero flags are removed rather than stored, which keeps the saved map limited to
            // non-empty flags.
            if ((ushort)flags == 0)
            {
                mMarkerFlagsMap.Remove(entry.MarkerIdentifier);
            }
            else
            {
                mMarkerFlagsMap[entry.MarkerIdentifier] = flags;
            }
        }

        /// <summary>
        /// Called before streaming in any object.
        /// </summary>
        /// <param name="location">Location in file.</param>
        /// <returns>A Marker table entry.</returns>
        public MarkerTableEntry BeginMarker(uint location)
        {
            uint markerIdentifier = AcquireIdentifier();
            MarkerTableEntry marker = new MarkerTableEntry(markerIdentifier, location);
            mMarkerStack.Push(marker);
            return marker;
        }

        /// <summary>
        /// Called after having streamed in any object, provided that the object wasn't discarded.
        /// </summary>
        /// <param name="marker">Marker entry.</param>
        /// <param name="currentLocation">Location in file.</param>
        public void CommitMarker(MarkerTableEntry marker, uint currentLocation)
        {
            // Length covers nested children as well. OwnLength starts as that full length, and
            // each committed child then subtracts its own length from it. Example: a parent
            // spanning 100 bytes with a 30-byte child ends with an own length of 70.
            marker.Length = currentLocation - marker.Location;
            marker.OwnLength += (int)marker.Length;
            Add(marker);
            mMarkerStack.Pop();

            if (mMarkerStack.Count > 0)
            {
                MarkerTableEntry parent = mMarkerStack.Peek();
                // Only the direct parent is adjusted, because a grandparent's own length already
                // excludes the parent's full span.
                parent.OwnLength -= (int)marker.Length;
            }
        }

        /// <summary>
        /// Called after having streamed in some object, only if the object was discarded.
        /// </summary>
        /// <param name="marker">Marker entry.</param>
        public void AbortMarker(MarkerTableEntry marker)
        {
            // The identifier goes back for reuse, so stale flags for it are cleared first.
            RecycleIdentifier(marker.MarkerIdentifier);
            SetMarkerFlags(marker, MarkerTableEntryFlags.None);
            mMarkerStack.Pop();
        }

        /// <summary>
        /// Streaming the desired information out to the input stream.
        /// </summary>
        /// <param name="writer"></param>
        internal override void Save(BinaryWriter writer)
        {
            //extended format stuff
            writer.Write((ulong)0);

            base.Save(writer);

            writer.Write((ulong)mMarkerFlagsMap.Count);
            foreach (KeyValuePair<uint, MarkerTableEntryFlags> entry in mMarkerFlagsMap)
            {
                writer.Write(entry.Key);
                writer.Write((ushort)entry.Value);
            }
        }

        /// <summary>
        /// Reading the information from the stream.
        /// </summary>
        /// <param name="reader"></param>
        internal void Load(BinaryReader reader)
        {
            ulong markerInformation = reader.ReadUInt64();
            // Any non-zero value means none of the following data is read.
            if (0 == markerInformation)
            {
                Load(reader, markerInformation);

                ulong markerCount = reader.ReadUInt64();
                for (ulong j = 0; j < markerCount; j++)
                {
                    uint markerId = reader.ReadUInt32();
                    MarkerTableEntryFlags flags = (MarkerTableEntryFlags)reader.ReadUInt16();
                    // Add throws on a duplicate id, and also when the map already has entries from
                    // earlier use.
                    mMarkerFlagsMap.Add(markerId, flags);
                }
            }
        }

        /// <summary>
        /// To archive the stack storing marker informaiton.
        /// </summary>
        private Stack<MarkerTableEntry> mMarkerStack;
        private Dictionary<uint, MarkerTableEntryFlags> mMarkerFlagsMap;
    }
}
