using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.Components.FIAssemblyUtil;
using Autodesk.Catalyst.Components.Framework.Objects;

using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
	/// <summary>
	/// The modification request is for a Freeway component that is slated to change its construction via an
	/// update request. The Modification request will allow a solve for constraints
	/// </summary>
	public class FIModificationRequest : FIRequest
	{
		// TransactionManager
		protected TransactionManager					mTransactionManager;
		/// <summary>
		/// Stays null until SetOccurrencePaths is called, and the solver is then handed null.
		/// </summary>
		protected List<FreewayOccurrencePath>	mOccurrencePaths;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="FreewayDocument">The document that will contain the request</param>
		/// /// <param name="Component">The Component on which the request will operate</param>
		/// <param name="IfForPreview">Is this request just a preview, ie no transactions</param>
		public FIModificationRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, [MarshalAs(UnmanagedType.U1)] bool bForPreview)
			: base (gcDocument, gcComponent, bForPreview)
		{
			bool bConstructed = false;

			try
			{
				// Throws if the document or its application is null; the flag then stays false and
				// the request is disposed.
				mTransactionManager	= gcDocument.Application.TransactionManager;
				bConstructed		= true;
			}
			finally
			{
				// check in case base constructor throws an exception to cause this class to destruct
				if (!bConstructed)
				{
					Dispose(true);
				}
			}
		} // Constructor

		public FIModificationRequest(FreewayDocument gcDocument, FreewayComponent gcComponent)
			: base(gcDocument, gcComponent)
		{
			bool bConstructed = false;

			try
			{
				mTransactionManager = gcDocument.Application.TransactionManager;
				bConstructed = true;
			}
			finally
			{
				// check in case base constructor throws an exception to cause this class to destruct
				if (!bConstructed)
				{
					Dispose(true);
				}
			}
		} // Constructor

		/// <summary>
		/// Goes through any assembly constraints (and solves them if there are any.)
		/// </summary>
		public void UpdateAssemblyConstraints(FreewayStatus status)
		{
			// instance the assy solver and set params
			FreewayErrorCode gcError;
			FIAssySolver gcAssySolver = new FIAssySolver(GetFreewayDocument());
			gcAssySolver.SetPreview(Preview);
			// The paths given here are held fixed as ground while the other occurrences are solved
			// around them.
			gcAssySolver.SetOccurrencePathsToGround(mOccurrencePaths);
			gcError = GetFreewayDocument().SolveAllConstraints(gcAssySolver);

			// A null result or a code that is not an error leaves the status unchanged; only real
			// errors are added.
			if (null != gcError)
			{
				if (gcError.IsError())
					status.AddStatusCode(gcError);
			}

			// done
		} // UpdateAssemblyConstraints


		// Sets the list of occurrence paths to use as ground in the assembly system
		public void SetOccurrencePaths(List<FreewayOccurrencePath> occurrencePaths)
		{
			mOccurrencePaths = occurrencePaths;
		} // SetOccurrencePaths


		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool p)
		{
			if (p)
			{
				// Nothing of its own to free; the finally block only ensures the base cleanup
				// runs.
				try
				{ // Should only be called if we are being removed in order to do that cleanly
				}
				finally
				{ // Also, ensure the base class does the same when this calls returns
					base.Dispose(true);
				}
			}
			else
				base.Dispose(false);
		}  // ~FIModificationRequest


	} // FIModificationRequest
} // Autodesk.Catalyst.Freeway.Components.FIRequests
