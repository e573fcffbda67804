#region Namespace Imports

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

#endregion

namespace Autodesk.Catalyst.Components.Controls.Objects
{
	/// <summary>
	/// The base class for all controls.
	/// </summary>
	public class Controls<T> : IEnumerable<T> where T:Control 
	{

		/// <summary>
		/// Keeps insertion order. Derived collections may reorder it in place.
		/// </summary>
		protected List<T> mControls;

		internal Controls()
		{
			mControls = new List<T>();
		}

		#region Properties

		/// <summary>
		/// Returns the number of controls in this collection.
		/// </summary>
		public int Count
		{
			get { return mControls.Count; }
		}

		/// <summary>
		/// Returns a control based on its unique identifier.
		/// </summary>
		public T this[string uniqueIdentifier]
		{
			// Returns the first control whose identifier matches with ordinal equality, or null
			// when none does.
			get
			{
				foreach (T ctrl in mControls)
				{
					if (ctrl.UniqueIdentifier == uniqueIdentifier)
					{
						return ctrl;
					}
				}
				return null;
			}
		}

		/// <summary>
		/// Returns a control based on its index.
		/// </summary>
		public T this[int index]
		{
			get
			{
				// Throws ArgumentOutOfRangeException for an index outside 0 to Count minus 1.
				return mControls[index];
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Adds a control to this collection.
		/// </summary>
		/// <param name="control">The control to add.</param>
		/// <returns>Indicates if the add was successfult.</returns>
		public virtual bool Add(T control)
		{
			// A null control is refused with false. Duplicates are accepted, so the same control
			// can appear twice.
			if (control == null)
				return false;

			mControls.Add(control);

			return true;
		}

		/// <summary>
		/// Removes a control to from this collection.
		/// </summary>
		/// <param name="control">The control to remove.</param>
		/// <returns>Indicates if the remove was successfult.</returns>
		public virtual bool Remove(T control)
		{
			if (control == null)
				return false;

			// Only the first occurrence is removed. True is returned for any non-null control,
			// whether or not it was present.
			mControls.Remove(control);

			return true;
		}

		/// <summary>
		/// Determine if the given control exists in this collection.
		/// </summary>
		/// <param name="control">The control to look for.</param>
		/// <returns>Indicates if the control exists in this collection.</returns>
		public virtual bool Contains(T control)
		{
            // Compares with Equals, so an override of Equals on the control type changes what
            // counts as contained.
            foreach (T ctrl in this)
			{
				if (control.Equals(ctrl))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Clears all controls from this collection.
		/// </summary>
		public virtual void Clear()
		{
			mControls.Clear();
		}

		/// <summary>
		/// Determine the index of a control.
		/// </summary>
		/// <param name="control">The control to query against.</param>
		/// <returns>Indicates the index of the control.</returns>
		public virtual int IndexOf(T control)
		{
			// Returns -1 when the control is absent.
			return mControls.IndexOf(control);
		}

		/// <summary>
		/// Inserts the given control into the collection at the index.
		/// </summary>
		/// <param name="index">The zero based index to place the control.</param>
		/// <param name="control">The control to insert.</param>
		public virtual void Insert(int index, T control)
		{
			// Null is ignored without signal. The index follows List rules, so 0 to Count is
			// valid.
			if (control == null)
				return;

			mControls.Insert(index, control);
		}

		#endregion

		#region IEnumerable

		IEnumerator<T> IEnumerable<T>.GetEnumerator()
		{
			return mControls.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return mControls.GetEnumerator();
		}

		#endregion
	}
}
