/*
 * Describes one kind of stored value in a TypeTable: its 16-bit index, classification, flags, CLR
 * type and, for registered types, either the live RegisteredType or a zombie RegisteredType
 * rebuilt from saved fields when the type is unknown at load time. Save and Load write and read
 * the same fields in the same order, so their layouts must change together. ActivateObject turns
 * an entry back into an object while loading, and returns a zombie placeholder when no live
 * registered type exists.
 */
using System;
using System.Linq;
using Autodesk.Catalyst.Components.Interfaces.Types;
using System.IO;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Outcomes;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Storage.Metrics;
using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Core.Utility;

namespace Autodesk.Catalyst.Components.Storage.Base
{
	internal class TypeTableEntry
	{
		#region fields

		private Type mType;
		private TypeTable mTypeTable;
		private TypeTableEntryClassification mClassification;
		private TypeTableEntryFlags mFlags;
		private ushort mIndex;
		private RegisteredType mRegisteredType;
		private RegisteredType mRegisteredTypeZombie;
		private ulong mNumberOfObjects;
		private ulong mTotalBytesOccupied;

		#endregion

		#region constructors

		/// <summary>
		/// This constructor should only be called from the TypeTable 
		/// </summary>
		/// <param name="index"></param>
		internal TypeTableEntry(TypeTable typeTable)
		{
			// Every other field keeps its default here; Load fills in the index, classification,
			// flags, type and registered type from the stream.
			mTypeTable = typeTable;
		}

        /// <summary>
        /// Constructor for a Zombied RegisteredType
        /// </summary>
        /// <param name="index"></param>
        internal TypeTableEntry(TypeTable typeTable, RegisteredType registeredType, ushort index)
        {
            // Type and live RegisteredType stay null, so Zombie is true for this entry whenever a
            // non-null registeredType is passed in.
            mTypeTable = typeTable;
            mType = null;
            mRegisteredType = null;
            mRegisteredTypeZombie = registeredType;
            mIndex = index;
            mClassification = TypeTableEntryClassification.RegisteredType;
            mFlags = TypeTableEntryFlags.None;
        }

		/// <summary>
		/// This constructor should only be used by native types.
		/// </summary>
		/// <param name="type"></param>
		/// <param name="index"></param>
		public TypeTableEntry(TypeTable typeTable, Type type, TypeTableEntryClassification classification, TypeTableEntryFlags flags, ushort index)
		{
			// No RegisteredType is set, so Save writes no registered-type block for these entries
			// unless the classification is RegisteredType.
			mTypeTable = typeTable;
			mType = type;
			mClassification = classification;
			mFlags = flags;
			mIndex = index;
		}

		public TypeTableEntry(TypeTable typeTable, Type type, RegisteredType registeredType, ushort index)
		{
			mTypeTable = typeTable;
			mType = type;
			mRegisteredType = registeredType;
			mIndex = index;
			mClassification = TypeTableEntryClassification.RegisteredType;
			mFlags = TypeTableEntryFlags.None;
		}

		#endregion

		#region properties

		public TypeTableEntryClassification Classification
		{
			get { return mClassification; }
			set { mClassification = value; }
		}

		public TypeTableEntryFlags Flags
		{
			get { return mFlags; }
			set { mFlags = value; }
		}

		public Type Type
		{
			get { return mType; }
			set { mType = value; }
		}

		public TypeTable TypeTable
		{
			get { return mTypeTable; }
		}

		public ushort Index
		{
			get { return mIndex; }
		}
				
		public RegisteredType RegisteredType
		{
			get { return mRegisteredType; }
		}

        public RegisteredType RegisteredTypeZombie
        {
            get { return mRegisteredTypeZombie; }
        }
        
        /// <summary>
        /// Zombie is true only for a RegisteredType entry that has no live registered type but does
        /// have a saved one, either from the zombie constructor or from Load.
        /// </summary>
        public bool Zombie
        {
            get { return Classification == TypeTableEntryClassification.RegisteredType && RegisteredType == null && RegisteredTypeZombie != null; }
        }

		public ulong NumberOfObjects
		{
			get { return mNumberOfObjects; }
			set { mNumberOfObjects = value; }
		}

		public ulong TotalBytesOccupied
		{
			get { return mTotalBytesOccupied; }
			set { mTotalBytesOccupied = value; }
		}

		#endregion

		#region public methods

		/// <summary>
		/// Perf counters are only touched when monitoring is active, and timing brackets the whole
		/// activation.
		/// </summary>
		public IStorageObject ActivateObject(IRegisteredTypeActivationContext context)
		{
			if (ApplicationInformation.IsPerfMonActive)
			{
				TimeSpentActivating.Instance.Start();
			}

			IStorageObject result = null;

            if (Zombie)
            {
                result = new StorageObjectZombie(context);
                if (ApplicationInformation.IsPerfMonActive)
                {
                    NumberOfZombies.Instance.Increment();
                }
            }
            else
            {
                // If the factory returns null or a non-IStorageObject, the entry falls back to
                // Activator.CreateInstance for concrete types. For an abstract type the result
                // stays null.
                result = RegisteredType.Factory.Create(RegisteredType, context) as IStorageObject;
                
                // This is handling the case in the unit tests where using the internal types for serializer tests.
                if (result == null && !Type.IsAbstract)
                {
                    result = Activator.CreateInstance(Type) as IStorageObject;
                }
            }

			if (ApplicationInformation.IsPerfMonActive)
			{
				TimeSpentActivating.Instance.Stop();
				NumberOfActivations.Instance.Increment();
			}

			return result;
		}

		#endregion

		#region internal methods

		/// <summary>
		/// The field order here must match Load exactly: index, classification and flags as
		/// ushorts, then the type name unless the classification is zero, then the registered-type
		/// block.
		/// </summary>
		internal void Save(BinaryWriter writer)
		{
			RegisteredType registeredType = (Zombie) ? mRegisteredTypeZombie : mRegisteredType;

			// index
			writer.Write(Index);			

			// classification
			writer.Write((ushort)mClassification);

			// flags
			writer.Write((ushort)mFlags);

			// type name
			if (mClassification != 0)
			{
				// A zombie has no CLR type, so its name comes from the saved registered type
				// instead.
				string typeName = (Zombie) ? registeredType.FullName : mType.FullName;
				writer.Write(typeName);
			}

			if (mClassification == TypeTableEntryClassification.RegisteredType)
			{
				// Registered type guid
				writer.Write(registeredType.GlobalTypeIdentifier.ToString());

				// Registered type flags
				writer.Write((ushort)registeredType.TypeFlags);

				// Factory guid
				writer.Write(registeredType.FactoryIdentifier.ToString());

				// Factory type identifier
				writer.Write(registeredType.FactoryTypeIdentifier);

				// version
				writer.Write(registeredType.Version);

				// number of occurrences
				writer.Write(mNumberOfObjects);

				// total bytes written
				writer.Write(mTotalBytesOccupied);
			}
		}

		/// <summary>
		/// savedVersion is the table format version. Version 0 records lack the total-bytes field,
		/// so it is read only when savedVersion is 1.
		/// </summary>
		internal void Load(BinaryReader reader, UInt64 savedVersion)
		{
			// Type name is common to all types
			String typeName = "";

			// index
			mIndex = reader.ReadUInt16();

			// classification is common to all types
			mClassification = (TypeTableEntryClassification)reader.ReadUInt16();

			// Flags for the entry itself.
			mFlags = (TypeTableEntryFlags)reader.ReadUInt16();

			if (mClassification != 0)
			{
				// try to retrieve its type name
				typeName = reader.ReadString();
				// Lookup goes through the owning table's name map, so native types resolve to
				// their existing entry and share its Type and RegisteredType.
				TypeTableEntry otherEntry = TypeTable.GetEntryFromName(typeName);

				if (otherEntry == null)
				{
					// Falls back to the registered type manager by name. If neither lookup finds
					// the name, mType stays null.
					RegisteredType otherType = TypeTable.RegisteredTypeManager.Query(typeName);
					if (otherType != null)
					{
						mType = otherType.Type;
					}
				}
				else
				{
					mType = otherEntry.Type;
					mRegisteredType = otherEntry.RegisteredType;
				}
			}
			
			if (TypeTableEntryClassification.RegisteredType == mClassification)
			{
				// Registered type Guid
				String sRegisteredTypeGuid = reader.ReadString();
				// Registered type flags
				RegisteredTypeFlags registeredTypeFlags = (RegisteredTypeFlags)reader.ReadUInt16();
				// Factory guid
				String factoryguidString = reader.ReadString();
				// Factory type
				UInt32 factoryType = reader.ReadUInt32();
				// Version
				UInt64 version = reader.ReadUInt64();
				// Number of objects
				mNumberOfObjects = reader.ReadUInt64();
				mTotalBytesOccupied = 0;
				if (savedVersion == 1)
				{
					// Total bytes occupied
					mTotalBytesOccupied = reader.ReadUInt64();
				}

				Guid registeredTypeGuid = new Guid(sRegisteredTypeGuid);
				Guid factoryGuid = new Guid(factoryguidString);

				// The GUID decides whether the live registered type is used. A match found by name
				// above is overwritten here.
				mRegisteredType = TypeTable.RegisteredTypeManager.Query(registeredTypeGuid);
				if (mRegisteredType == null)
				{
                    // An unknown GUID makes this entry a zombie that keeps every saved field, so
                    // Save can write it back unchanged.
                    mRegisteredTypeZombie = new RegisteredType(registeredTypeFlags, version, factoryGuid, registeredTypeGuid, factoryType, typeName);
				}
				else if (version > mRegisteredType.Version)
				{
					OutcomeManager manager = OutcomeManager.Instance;
					// A stream from a newer type version is reported as an outcome, and the
					// current registered type is kept.
					manager.AddOutcome(new TypeVersionNewerOutcome(mRegisteredType.FullName, mRegisteredType.Version, version));
				}
				else if (version < mRegisteredType.Version)
				{
					// An older saved version gets a RegisteredType derived from the current one
					// but carrying the saved version. For example, saved 2 against current 5
					// yields version 2.
					mRegisteredType = new RegisteredType(mRegisteredType, version);
				}
			}
		}

		#endregion

		#region Equals/HashCode/ToString

		public override bool Equals(object obj)
		{
			TypeTableEntry that = obj as TypeTableEntry;

			if (that == null)
			{
				return false;
			}

			// Equality is reference identity: only the same instance compares equal, which matches
			// the inherited hash code below.
			return base.Equals(obj);
		}

		public override int GetHashCode()
		{
            return base.GetHashCode();
		}

		public override string ToString()
		{
			return base.ToString();
		}

		#endregion
	}
}
