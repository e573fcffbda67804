#region Namespace Imports

using System.Collections;
using System.Collections.Generic;

#endregion

namespace Autodesk.Catalyst.Components.Controls.Objects
{
	/// <summary>
	/// A collection of ControlContext objects.
	/// </summary>
	public class ControlContexts : IEnumerable<ControlContext>
	{
		#region Private Methods

		private Dictionary<string, ControlContext> mContexts;

		#endregion

		#region Constructors

		/// <summary>
		/// Default constructor.
		/// </summary>
		public ControlContexts()
		{
			mContexts = new Dictionary<string, ControlContext>();
		}

		#endregion

		#region Methods

		/// <summary>
		/// Determines if a context exists with the given unique identifier.
		/// </summary>
		/// <param name="uniqueIdentifier">The unique identifier to look for.</param>
		/// <returns>Indicates if the context exists.</returns>
		public bool Contains(string uniqueIdentifier)
		{
			// Throws ArgumentNullException for a null identifier.
			return mContexts.ContainsKey(uniqueIdentifier);
		}

		/// <summary>
		/// Gets a control context based on its unique identifier.
		/// </summary>
		public ControlContext this[string uniqueIdentifier]
		{
			// Throws KeyNotFoundException for an unknown identifier. Call Contains first when the
			// identifier may be absent.
			get { return mContexts[uniqueIdentifier]; }
		}

		/// <summary>
		/// Creates a new control context.
		/// </summary>
		/// <param name="uniqueIdentifier">The unique identifier for the context to create.</param>
		/// <returns>The new context.</returns>
		public ControlContext Create(string uniqueIdentifier)
		{
            ControlContext context = new ControlContext(uniqueIdentifier);
            // Dictionary.Add throws ArgumentException when the identifier already exists, so each
            // identifier can be created once.
            this.mContexts.Add(context.UniqueIdentifier, context);
			return context;
		}

		/// <summary>
		/// Deletes a context.
		/// </summary>
		/// <param name="context">The context to delete.</param>
		public void Delete(ControlContext context)
		{
			// Deleting a context that is not present does nothing.
			mContexts.Remove(context.UniqueIdentifier);
		}

		#endregion

		#region IEnumerable

		IEnumerator<ControlContext> IEnumerable<ControlContext>.GetEnumerator()
		{
			// Enumerates the values in dictionary order, which is not creation order by contract.
			return mContexts.Values.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return mContexts.Values.GetEnumerator();
		}

		#endregion

	}
}
