/*
 * Segment bookkeeping for a binary stream: segments mapped by identifier, a stack of segments, and
 * three 32-bit length and position values. Both collections start empty.
 */
using System;
using System.Collections.Generic;

namespace Autodesk.Catalyst.Components.Storage.Binary
{
	internal class StorageProviderSegmentIndex
	{
		#region fields

		public UInt32 Length;
		public UInt32 PositionLocator;
		public UInt32 PositionLocation;
		public Dictionary<String, StorageProviderSegment> SegmentMap;
		public Stack<StorageProviderSegment> SegmentStack;

		#endregion

		#region constructors

		public StorageProviderSegmentIndex()
		{
			SegmentMap = new Dictionary<String, StorageProviderSegment>();
			SegmentStack = new Stack<StorageProviderSegment>();
		}

		#endregion
	}
}
