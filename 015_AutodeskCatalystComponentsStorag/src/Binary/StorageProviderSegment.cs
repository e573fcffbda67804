/*
 * Plain record of one segment in a binary storage stream: its type, flags, string identifier, and
 * its location and length as 32-bit values.
 */
using System;

namespace Autodesk.Catalyst.Components.Storage.Binary
{
	internal class StorageProviderSegment
	{
		#region fields

		protected StorageProviderSegmentFlags mFlags;
		protected StorageProviderSegmentType mType;
		protected UInt32 mLocation;
		protected UInt32 mLength;
		
		#endregion

		#region properties

		public StorageProviderSegmentType Type
		{
			get { return mType; }
			set { mType = value; }
		}

		public UInt32 Location
		{
			get { return mLocation; }
			set { mLocation = value; }
		}

		public UInt32 Length
		{
			get { return mLength; }
			set { mLength = value; }
		}

		public StorageProviderSegmentFlags Flags
		{
			get { return mFlags; }
			set { mFlags = value; }
		}

		public String Identifier
		{
			get { return mIdentifier; }
			set { mIdentifier = value; }
		}
		/// <summary>
		/// Initialized so that Identifier is not null until a caller assigns null.
		/// </summary>
		protected String mIdentifier = "";

		#endregion
	}
}
