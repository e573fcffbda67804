#region Namespace Imports

using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Catalyst.Components.Interfaces.Core;

#endregion

namespace Autodesk.Catalyst.Components.Controls.Objects
{
	/// <summary>
	/// A specialized collection of controls that are automatically sorted based on 
	/// their Order which determines where they are placed in the control.
	/// </summary>
	/// <typeparam name="T">The control type to sort.</typeparam>
	public class OrderedControls<T> : Controls<T> where T : OrderedControl
	{
        #region Constructors

        /// <summary>
        /// Only Add re-sorts. Insert is inherited unchanged, so an inserted control keeps its
        /// position until the next Add.
        /// </summary>
        internal OrderedControls() { }

        #endregion

        #region Private Methods

        private int Compare(T left, T right)
		{
			return left.Order.CompareTo(right.Order);
		}

		#endregion

		#region Methods

		/// <summary>
		/// Sorts all the controls in this collection.
		/// </summary>
		public void Sort()
		{
		    // OrderBy is lazy, so the result must be copied out before mControls is cleared.
		    // Enumerating it after the Clear would yield nothing.
		    var sortedResult = mControls.OrderBy(ctrl => ctrl.Order);
			List<T> list = new List<T>(mControls.Count);
			// OrderBy is stable. Orders 3, 1, 3 become 1 and then both 3s in their original order.
			foreach (T ctrl in sortedResult)
			{
				list.Add(ctrl);
			}
			mControls.Clear();
			foreach (T ctrl in list)
			{
				mControls.Add(ctrl);
			}
		}

		/// <summary>
		/// Adds a control to the collection.
		/// </summary>
		/// <param name="control">The control to add.</param>
		/// <returns>Indicates if the control was successfully added.</returns>
		public override bool Add(T control)
		{
			bool result = base.Add(control);
			if (result)
			{
				Sort();
			}
			return result;
		}

		#endregion
	}
}
