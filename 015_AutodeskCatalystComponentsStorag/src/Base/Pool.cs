/*
 * Keeps entries in a dictionary keyed by each entry's identifier, hands out new identifiers and
 * takes freed ones back, and writes and reads the whole set as a versioned binary block.
 * AcquireIdentifier and RecycleIdentifier share mNextIdentifier, so a freed low identifier is
 * handed out again before higher ones. Subclasses such as IdentifierTable mint an identifier,
 * build an entry from it and then call Add. Save writes a version of zero, mNextIdentifier, a
 * count and the entries. Load reads that same layout back.
 */
namespace Autodesk.Catalyst.Components.Storage.Base {
  using System;
	using System.Collections.Generic;
	using System.IO;
	using Autodesk.Catalyst.Components.Core.Utility;

  internal class Pool<V> : IEnumerable<V> where V : IPoolEntry, new() {
	  protected Dictionary<UInt32, V> mPool;
	  protected UInt32 mVoidIdentifier;
	  protected UInt32 mNextIdentifier = 1;
	  protected UInt32 mHighIdentifier = UInt32.MaxValue;

	  public Pool() {
		  mPool = new Dictionary<UInt32, V>();
	  }

	  /// <summary>
	  /// Returns the current mNextIdentifier, then looks for the next free value for the following
	  /// call. It scans upward from one past it, below mHighIdentifier, skipping identifiers
	  /// already in the pool and mVoidIdentifier. Example: next is 1 and the pool holds 2 and 3, so
	  /// 1 is returned and next becomes 4.
	  /// </summary>
	  protected UInt32 AcquireIdentifier() {
		  UInt32 result = mNextIdentifier;
		  UInt32 start = mNextIdentifier;
		  ++start;

		  for (UInt32 i = start; i < mHighIdentifier; i++) {
			  if (!mPool.ContainsKey(i) && i != mVoidIdentifier) {
				  mNextIdentifier = i;
				  break;
			  }
		  }
		  return result;
	  }

	  protected void RecycleIdentifier(UInt32 value) {
		  mPool.Remove(value);
		  // Moving next down makes the freed value the next one minted. Example: with next at 5,
		  // recycling 2 sets next to 2.
		  if (value < mNextIdentifier) {
			  mNextIdentifier = value;
		  }
    }

    internal int Count {
      get {
        return mPool.Count;
      }
    }

    internal void Add(V value) {
      IPoolEntry entry = (IPoolEntry)value;
      // Dictionary.Add throws if an entry with the same identifier is already present.
      mPool.Add(entry.Identifier, value);
    }

    internal bool Contains(UInt32 identifier) {
      return mPool.ContainsKey(identifier);
    }

    internal V this[UInt32 identifier] {
      get {
        return mPool[identifier];
      }
      set {
        mPool[identifier] = value;
      }
    }
    internal bool TryGetValue(UInt32 key, out V value) {
      return mPool.TryGetValue(key, out value);
    }
    internal void RemoveUnused() {
      Set<UInt32> recycleIdentifiers = new Set<UInt32>();
      foreach (V item in this) {
        IPoolEntry entry = (IPoolEntry)item;
        if (!entry.Used) {
          recycleIdentifiers.Add(entry.Identifier);
        }
      }
      // Identifiers are collected first and removed afterward, because removing from the
      // dictionary while enumerating it would break the enumeration.
      foreach (UInt32 identifier in recycleIdentifiers) {
        RecycleIdentifier(identifier);
      }
    }

    internal virtual void Save(BinaryWriter writer) {
      writer.Write(0UL);
      writer.Write(mNextIdentifier);
      // Filtering into a temporary pool gives the count of saved entries, which must be written
      // before the entries themselves.
      Pool<V> savePool = new Pool<V>();
      foreach (V item in this) {
        IPoolEntry entry = (IPoolEntry)item;
        if (entry.Saved) {
          savePool.Add(item);
        }
      }
      writer.Write((UInt32)savePool.Count);
      foreach (V item in savePool) {
        IPoolEntry entry = (IPoolEntry)item;
        entry.Save(writer);
      }
    }

    internal virtual void Load(BinaryReader reader, UInt64 decendantVersion) {
      UInt64 version = reader.ReadUInt64();
      // Only version zero is understood. For any other version, nothing further is read and the
      // pool is left as it was.
      if (0UL == version) {
        mNextIdentifier = reader.ReadUInt32();
        UInt32 count = reader.ReadUInt32();
        for (UInt32 i = 0; i < count; ++i) {
          V item = new V();
          IPoolEntry entry = (IPoolEntry)item;
          entry.Load(reader, decendantVersion);
          // The indexer assignment is used here, so a repeated identifier in the stream replaces
          // the earlier entry instead of throwing.
          mPool[entry.Identifier] = item;
        }
      }
    }

		IEnumerator<V> IEnumerable<V>.GetEnumerator() {
			return mPool.Values.GetEnumerator();
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
			return mPool.Values.GetEnumerator();
		}
	}
}
