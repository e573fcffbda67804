using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Catalyst.Components.Interfaces.Types;
using Autodesk.Catalyst.Components.Core.Utility;
using System.IO;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Core.Math;
using System.Collections;
using Autodesk.Catalyst.Components.Interfaces.Core;

namespace Autodesk.Catalyst.Components.Storage.Base
{
	/// <summary>
	/// Maps types to entries by index, type, name and registered type guid; indices come from a
	/// running counter and must be unique.
	/// </summary>
	internal class TypeTable : IEnumerable<TypeTableEntry>
	{
		#region fields

		private ushort mNextIndex;
		private TypeTableEntry mNullType;
		private TypeTableEntry mTransientType;
		private Set<TypeTableEntry> mTypes;
		private Set<TypeTableEntry> mTypesForDerivedTypes;

		private Dictionary<ushort, TypeTableEntry> mTypesByIndex;
		private Dictionary<Type, TypeTableEntry> mTypesByType;
		private Dictionary<string, TypeTableEntry> mTypesByName;
        private Dictionary<Guid, TypeTableEntry> mTypesByRegisteredTypeGuid;

		private RegisteredTypeManager mRegisteredTypeManager;

		#endregion

		#region constructors

		public TypeTable()
		{
            mRegisteredTypeManager = Singletons.RegisteredTypeManager;

			mTypes = new Set<TypeTableEntry>();
			mTypesByIndex = new Dictionary<ushort, TypeTableEntry>();
			mTypesByType = new Dictionary<Type, TypeTableEntry>();
			mTypesByName = new Dictionary<string, TypeTableEntry>();
            mTypesByRegisteredTypeGuid = new Dictionary<Guid, TypeTableEntry>();
			mTypesForDerivedTypes = new Set<TypeTableEntry>();

			// TypeTable has some initial entries.
			mNullType = new TypeTableEntry(this, null, TypeTableEntryClassification.Null, TypeTableEntryFlags.None, GetNextIndex());
			mTransientType = new TypeTableEntry(this, null, TypeTableEntryClassification.TransientObject, TypeTableEntryFlags.None, GetNextIndex());
			
			// Native types have entries also.
			// Null, and binary primitives are not tracked.
			Add(typeof(bool), TypeTableEntryClassification.Boolean);
			Add(typeof(byte), TypeTableEntryClassification.Byte);
			Add(typeof(char), TypeTableEntryClassification.Char);
			Add(typeof(Int16), TypeTableEntryClassification.Int16);
			Add(typeof(UInt16), TypeTableEntryClassification.UInt16);
			Add(typeof(Int32), TypeTableEntryClassification.Int32);
			Add(typeof(UInt32), TypeTableEntryClassification.UInt32);
			Add(typeof(Int64), TypeTableEntryClassification.Int64);
			Add(typeof(UInt64), TypeTableEntryClassification.UInt64);			
			Add(typeof(decimal), TypeTableEntryClassification.Decimal);
			Add(typeof(float), TypeTableEntryClassification.Float);
			Add(typeof(double), TypeTableEntryClassification.Double);
			Add(typeof(String), TypeTableEntryClassification.String);
			Add(typeof(byte[]), TypeTableEntryClassification.ByteArray);
			Add(typeof(char[]), TypeTableEntryClassification.CharArray);
			Add(typeof(Matrix2d), TypeTableEntryClassification.Matrix2d);
			Add(typeof(Matrix3d), TypeTableEntryClassification.Matrix3d);
			Add(typeof(Point2d), TypeTableEntryClassification.Point2d);
			Add(typeof(Point3d), TypeTableEntryClassification.Point3d);
			Add(typeof(Vector2d), TypeTableEntryClassification.Vector2d);
			Add(typeof(Vector3d), TypeTableEntryClassification.Vector3d);
			Add(typeof(System.Drawing.Color), TypeTableEntryClassification.Color);
			Add(typeof(BoundBlock3d), TypeTableEntryClassification.BoundBlock3d);
			// DerivedTypes entries also match subclasses, for example any Stream subclass resolves
			// to the Stream entry.
			Add(typeof(Entity2d), TypeTableEntryClassification.Entity2d, TypeTableEntryFlags.IsUsedForDerivedTypes);
			Add(typeof(Entity3d), TypeTableEntryClassification.Entity3d, TypeTableEntryFlags.IsUsedForDerivedTypes);			
			Add(typeof(Surface), TypeTableEntryClassification.Surface, TypeTableEntryFlags.IsUsedForDerivedTypes);
			Add(typeof(Stream), TypeTableEntryClassification.Stream, TypeTableEntryFlags.IsUsedForDerivedTypes);
			Add(typeof(System.Drawing.Bitmap), TypeTableEntryClassification.Bitmap, TypeTableEntryFlags.IsUsedForDerivedTypes);
			Add(typeof(AttributeSets), TypeTableEntryClassification.AttributeSets);
			Add(typeof(PropertySets), TypeTableEntryClassification.PropertySets);
			Add(typeof(Guid), TypeTableEntryClassification.Guid);
			Add(typeof(Single[]), TypeTableEntryClassification.FloatArray);
			Add(typeof(int[]), TypeTableEntryClassification.Int32Array);
			Add(typeof(System.Drawing.Color[]), TypeTableEntryClassification.ColorArray);
			Add(typeof(Quatd), TypeTableEntryClassification.Quaternion3d);
			Add(typeof(Quatf), TypeTableEntryClassification.Quaternion3f);
			Add(typeof(DateTime), TypeTableEntryClassification.DateTime);            
		}

		#endregion

		#region properties

		public UInt64 Count
		{
			get { return (UInt64)mTypes.Count; }
		}

		public RegisteredTypeManager RegisteredTypeManager
		{
			get { return mRegisteredTypeManager; }
		}

		#endregion

		#region privates		

		/// <summary>
		/// Post-increment: returns the current index, then advances it.
		/// </summary>
		private ushort GetNextIndex()
		{
			return mNextIndex++;
		}

		/// <summary>
		/// Adding a second entry with the same index, type or name throws, since the dictionaries
		/// reject duplicate keys.
		/// </summary>
		private void Add(TypeTableEntry entry)
		{
			mTypes.Add(entry);
			mTypesByIndex.Add(entry.Index, entry);
			if (null != entry.Type)
			{
				mTypesByType.Add(entry.Type, entry);
				mTypesByName.Add(entry.Type.FullName, entry);
			}

			if (((UInt16)entry.Flags & (UInt16)TypeTableEntryFlags.IsUsedForDerivedTypes) > 0)
			{
				mTypesForDerivedTypes.Add(entry);
			}

			if (entry.Zombie)
			{
				mTypesByRegisteredTypeGuid.Add(entry.RegisteredTypeZombie.GlobalTypeIdentifier, entry);
			}
		}

		private void Add(Type type, TypeTableEntryClassification classification)
		{
			TypeTableEntry entry = new TypeTableEntry(this, type, classification, TypeTableEntryFlags.None, GetNextIndex());
			Add(entry);
		}

		private void Add(Type type, TypeTableEntryClassification classification, TypeTableEntryFlags flags)
		{
			TypeTableEntry entry = new TypeTableEntry(this, type, classification, flags, GetNextIndex());
			Add(entry);
		}

		#endregion

		#region public

		public TypeTableEntry GetEntryFromIndex(ushort index)
		{
			TypeTableEntry entry = null;
			if (index == mNullType.Index)
			{
				entry = mNullType;
			}
			else if (index == mTransientType.Index)
			{
				entry = mTransientType;
			}
			else if (mTypesByIndex.ContainsKey(index))
			{
				entry = mTypesByIndex[index];
			}
			return entry;
		}

        /// <summary>
        /// Get's the TypeTableEntry that refers to a specific type by name.
        /// </summary>
        /// <param name="typeName">The name of the type to be retrieved.   This needs to be the exact name of the type from Type.FullName.</param>
        /// <returns>The TypeTableEntry that refers to the Type that has the given name.</returns>
		public TypeTableEntry GetEntryFromName(string typeName)
		{
			TypeTableEntry entry = null;
			mTypesByName.TryGetValue(typeName, out entry);
			return entry;
		}

        /// <summary>
        /// Get's or Creates a new TypeTableEntry based off of the a RegisteredType.
        /// Use this method when loading a type from disk that either can't be found in the 
        /// RegisteredTypeFactories or when the ZombieFactory is enabled.
        /// </summary>
        /// <param name="registeredType">The Zombied registered type that is needed to generate the TypeTableEntry.</param>
        /// <returns>The TypeTableEntry that correspondes to the given RegisteredType.</returns>
        public TypeTableEntry GetEntryFromRegisteredType(RegisteredType registeredType)
        {
            TypeTableEntry entry = null;
            if (mTypesByRegisteredTypeGuid.TryGetValue(registeredType.GlobalTypeIdentifier, out entry))
            {
                return entry;
            }
            
            entry = new TypeTableEntry(this, registeredType, GetNextIndex());
            Add(entry);
            return entry;
        }

		public TypeTableEntry GetEntryFromStorageObject(IStorageObject storageObject)
		{
			return GetEntryFromType(storageObject.GetType());
		}		

		/// <summary>
		/// Generic types are looked up by their generic definition, so List of int and List of
		/// string share one entry.
		/// </summary>
		public TypeTableEntry GetEntryFromType(Type type)
		{
			Type lookupType = type;

			if(type.IsGenericType)
			{
				lookupType = type.GetGenericTypeDefinition();
			}

			// First see if we have an entry for that type
			TypeTableEntry entry = null;
			if (mTypesByType.TryGetValue(lookupType, out entry))
			{
				return entry;
			}

			// TypeTables handle enumerations for the serializer interface
			if (lookupType.IsEnum)
			{
				entry = new TypeTableEntry(this, lookupType, TypeTableEntryClassification.Enum, TypeTableEntryFlags.None, GetNextIndex());
				Add(entry);
				return entry;
			}

			// If we don't have an entry, we need to see if we're dealing with derived types
			// This is pretty expensive.  It's the least desirable way to get an entry,
			// which is why we have a special deal for enabling it.
			foreach (TypeTableEntry test in mTypesForDerivedTypes)
			{
				if (test.Type.IsAssignableFrom(lookupType))
				{
					return test;
				}
			}

			// See if its a RegisteredType
			RegisteredType registeredType = mRegisteredTypeManager.Query(lookupType);
			if (registeredType == null)
			{
				// Types that are neither native nor registered cannot be stored.
				throw new ArgumentException("The Type (" + lookupType.FullName + ") is not a native type or one registered in a RegisteredTypeFactory.  All types must be registered.  If the type is defined in a PlugIn modify the PlugIn's factory to register the type.");
			}
			entry = new TypeTableEntry(this, lookupType, registeredType, GetNextIndex());

			Add(entry);
			return entry;
		}

		/// <summary>
		/// Null maps to the null entry; zombied storage objects map to their saved registered type
		/// instead of the zombie class.
		/// </summary>
		public TypeTableEntry GetEntryFromObject(Object obj)
		{
			if (obj == null)
			{
				return mNullType;
			}
			else
			{
				IStorageObject storageObject = obj as IStorageObject;
				IStorageObjectZombie zombie = (storageObject == null) ? null : storageObject as IStorageObjectZombie;
				if (zombie != null && zombie.Zombied)
				{
                    return GetEntryFromRegisteredType(zombie.ZombieRegisteredType);
				}
				
				if (storageObject != null)
				{
					return GetEntryFromStorageObject(storageObject);
				}
				else
				{
					return GetEntryFromType(obj.GetType());
				}
			}
		}

		public void IncrementNumberOfObjectsStatistic(TypeTableEntry entry)
		{
			entry.NumberOfObjects++;
		}

		/// <summary>
		/// Length is a uint; the running total is a ulong, so it does not wrap in ordinary use.
		/// </summary>
		public void IncrementTotalBytesOccupiedStatistic(TypeTableEntry entry, uint length)
		{
            entry.TotalBytesOccupied += length;
		}

		public void ResetStatistics()
		{
			foreach (TypeTableEntry entry in this)
			{
				entry.NumberOfObjects = 0;
				entry.TotalBytesOccupied = 0;
			}
		}

		#endregion	

		#region internal

		/// <summary>
		/// Writes table version 1; Load also accepts version 0, which lacks byte totals.
		/// </summary>
		internal void Save(BinaryWriter writer)
		{
			// version
			writer.Write((UInt64)1);

			// Null type
			mNullType.Save(writer);

			// Everything else
			writer.Write((UInt32)mTypes.Count);
			foreach (TypeTableEntry entry in mTypes)
			{
				entry.Save(writer);
			}
		}

		internal void Load(BinaryReader reader)
		{
			// start with a clean slate
			Clear();

			// version
			UInt64 version = reader.ReadUInt64();
			// An unknown version returns after Clear, leaving the table empty rather than
			// throwing.
			switch (version)
			{
			case 0:
			case 1:
				mNullType.Load(reader, version);

				// max starts at 1, the transient index, so new indices never reuse 0 or 1 even
				// with an empty table.
				ushort max = 1;
                uint count = reader.ReadUInt32();
                for (uint i = 0; i < count; i++)
				{
					TypeTableEntry entry = new TypeTableEntry(this);
					entry.Load(reader, version);

					mTypes.Add(entry);
					mTypesByIndex.Add(entry.Index, entry);

					if (max < entry.Index)
					{
						max = entry.Index;
					}

					// Only the first entry per type goes into the type lookup; later duplicates
					// are kept by index only.
					if (null != entry.Type && !mTypesByType.ContainsKey(entry.Type))
					{
						mTypesByType.Add(entry.Type, entry);
					}
				}
				// With saved indices 0 to 40, max is 40 and the counter becomes 41, the next free
				// index.
				mNextIndex = max;
				// This next call is only used to increment the index count.
                // We're throwing away the index and this is by design.
				GetNextIndex();

				break;
			default:
				return;
			}
		}

		/// <summary>
		/// Only the set and index map are cleared; the type, name and guid lookups keep their
		/// entries.
		/// </summary>
		internal void Clear()
		{
			mTypes.Clear();
			mTypesByIndex.Clear();
		}

        /// <summary>
        /// Iterated through all of the registered types in the TypeTable looking for a RegistedType that reqires migration.
        /// As soon as a single type is found that has migration requirements we stop the look up.
        /// </summary>
        /// <returns>If any RegisteredTypes are found that require migration.</returns>
		internal bool IsMigrationRequired()
		{
			bool isMigrationRequired = false;
			foreach (TypeTableEntry entry in this)
			{
				if (entry.Classification == TypeTableEntryClassification.RegisteredType)
				{
					RegisteredType registeredType = entry.RegisteredType;
					// Registered Type may be null if we've got zombies.
					if (registeredType != null)
					{
						isMigrationRequired |= registeredType.IsMigrationRequired;
						if (isMigrationRequired)
						{
							break;
						}
					}
				}
			}
			return isMigrationRequired;
		}

		#endregion

		#region IEnumerable<TypeTableEntry> Members

		IEnumerator<TypeTableEntry> IEnumerable<TypeTableEntry>.GetEnumerator()
		{
			return mTypes.GetEnumerator();
		}

		#endregion

		#region IEnumerable Members

		IEnumerator IEnumerable.GetEnumerator()
		{
			return mTypes.GetEnumerator();
		}

		#endregion
	}
}
