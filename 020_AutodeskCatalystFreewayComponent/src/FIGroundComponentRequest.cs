/*
 * Flips the grounded state of a list of component instances when the request executes, so a
 * grounded instance becomes ungrounded and an ungrounded one becomes grounded. Each constructor
 * only stores the list and passes the document, component and optional preview flag to the
 * modification base. Execute then walks the stored list and sends the base's preview flag with
 * every change. If construction fails, the request disposes itself before rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;

using Autodesk.Catalyst.Components.Body.Interfaces;
using Autodesk.Catalyst.Components.Model.Events;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.Components.ComponentUtility;
using Autodesk.Catalyst.Freeway.Components.FIAssemblyUtil;
using Autodesk.Catalyst.Freeway.Components.FIDwg;
using Autodesk.Catalyst.Freeway.Components.FIDwgUtility;
using Autodesk.Catalyst.Freeway.Components.FIModeling;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.Components.FITransaction;
using Autodesk.Catalyst.Freeway.Components.FIUtility;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
	public class FIGroundComponentRequest : FIModificationRequest
	{
		#region Constructor/Destructor

		/// <summary>
		/// Construct with the document, component and the instances to ground or unground.
		/// </summary>
		public FIGroundComponentRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, List<FreewayComponentInstance> gcComponentInstances, bool bForPreview) : base(gcDocument, gcComponent, bForPreview)
		{
			try
			{
				// The caller's list is kept by reference, so changes the caller makes to it before
				// Execute also change what gets processed.
				mgcComponentInstances = gcComponentInstances;
			}
			catch
			{
				// Runs this class's disposal, which reaches the base disposal, before the
				// exception propagates, since the caller never gets an object it could dispose.
				Dispose(true);
				throw;
			}
		}

		public FIGroundComponentRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, List<FreewayComponentInstance> gcComponentInstances)
			: base(gcDocument, gcComponent)
		{
			try
			{
				mgcComponentInstances = gcComponentInstances;
			}
			catch
			{
				Dispose(true);
				throw;
			}
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Toggles the grounded state of each component instance.
		/// </summary>
		public override void Execute(ref FreewayStatus stat)
		{
			foreach (FreewayComponentInstance gcComponentInstance in mgcComponentInstances)
			{
				// bGrounded is 0 for a grounded instance and 1 otherwise. For example,
				// IsGrounded() true gives 0, so SetGround receives false and the instance is
				// ungrounded.
				byte bGrounded = (byte)((gcComponentInstance.IsGrounded()) ? 0 : 1);
				gcComponentInstance.SetGround(bGrounded > 0, true, GetPreviewFlag());
			}
		}

		#endregion

		#region IDisposable Members

		[HandleProcessCorruptedStateExceptions()]
		protected override void Dispose(bool p)
		{
			if (p == true)
			{
				// The empty try makes base.Dispose run inside a finally block, which the runtime
				// does not interrupt with a thread abort.
				try{}
				finally
				{
					base.Dispose(true);
				}
			}
            else
                base.Dispose(false);
        }
		

		#endregion

		#region Fields

		protected List<FreewayComponentInstance> mgcComponentInstances;
        protected bool mBeforeValue;
        protected bool mAfterValue;

		#endregion
	}
}
