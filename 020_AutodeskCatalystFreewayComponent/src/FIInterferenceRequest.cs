/*
 * Holds the inputs and output of an interference check between actors. The constructor stores the
 * callback and starts every data field at null, with the regular flag set to true.
 * SetIntersectionData later supplies the actors, the regular flag and the preview bodies.
 * GetInterferenceResults hands back whatever results list is stored. Disposal only forwards to the
 * base request.
 */
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;

using Autodesk.Catalyst.Components.Body.Interfaces;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.Model.Events;
using Autodesk.Catalyst.Freeway.Components.ComponentUtility;
using Autodesk.Catalyst.Freeway.Components.FIAssemblyUtil;
using Autodesk.Catalyst.Freeway.Components.FIDwg;
using Autodesk.Catalyst.Freeway.Components.FIDwgUtility;
using Autodesk.Catalyst.Freeway.Components.FIModeling;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.Components.FIUtility;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
	public class FIInterferenceRequest : FIRequest
	{
		#region Constructor/Destructor

		/// <summary>
		/// Construct with the callback, document and component.
		/// </summary>
		public FIInterferenceRequest(IInterferenceCallback callback,
									 FreewayDocument gcDocument, 
									 FreewayComponent gcComponent, 
									 bool bForPreview)
			: base(gcDocument, gcComponent, bForPreview)
		{
			try 
			{
				mActorList = null;
				mPotentialIntersections = null;
				mResults = null;

				mgcBodies = null;
				// The regular flag stays true unless SetIntersectionData supplies another value.
				mbRegular = true;

				mCallback = callback;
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
		/// Overwrites all three values on every call. The list and bodies are stored by reference,
		/// not copied.
		/// </summary>
		public void SetIntersectionData(List<InterferenceObjectActor> actors, bool bRegular, FreewayPreviewBodies gcBodies)
		{
			mActorList = actors;
			mbRegular = bRegular;
			mgcBodies = gcBodies;
		}

		/// <summary>
		/// Returns the stored list itself, not a copy, so callers share it. It is null as long as
		/// no results have been assigned.
		/// </summary>
		public List<InterferenceResult> GetInterferenceResults()
		{
			return mResults;
		}

        public override void PopulateFeatureData()
        {

        }

		#endregion

		#region IDisposable Members

		[HandleProcessCorruptedStateExceptions()]
		protected override void Dispose(bool p)
		{
			if (p == true)
			{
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

		private List<InterferenceObjectActor> mActorList;
		/// <summary>
		/// Keyed by actor, with each key mapped to a list of other actors. It starts null.
		/// </summary>
		private Dictionary<InterferenceObjectActor, List<InterferenceObjectActor>> mPotentialIntersections;

		private List<InterferenceResult> mResults;

		private FreewayPreviewBodies mgcBodies;
		private bool mbRegular;

		private IInterferenceCallback mCallback;

		#endregion
	}
}
