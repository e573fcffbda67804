/*
 * A record for one sketch curve, holding an index, a handle and a state that marks the record as
 * new, modified or deleted.
 */
using System;

namespace Autodesk.Catalyst.Freeway.Components.FIDwgUtility
{
	public class SketchCurveEntityInfo
	{
		private int mIndex;

		private SketchCurveEntityInfo.RecordState mState = SketchCurveEntityInfo.RecordState.kDelete;

		private ulong mHandle;

		public int Index
		{
			get
			{
				return this.mIndex;
			}
			set
			{
				this.mIndex = value;
			}
		}

		public SketchCurveEntityInfo.RecordState State
		{
			get
			{
				return this.mState;
			}
			set
			{
				this.mState = value;
			}
		}

		public ulong Handle
		{
			get
			{
				return this.mHandle;
			}
			set
			{
				this.mHandle = value;
			}
		}

		/// <summary>
		/// A fresh record has index -1, handle 0 and state kDelete until the caller sets them.
		/// </summary>
		public SketchCurveEntityInfo()
		{
			this.mIndex = -1;
			this.mState = SketchCurveEntityInfo.RecordState.kDelete;
			this.mHandle = (ulong)0;
		}

		public enum RecordState
		{
			kNew = 2,
			kModified = 1,
			kDelete = 0
		}
	}
}
