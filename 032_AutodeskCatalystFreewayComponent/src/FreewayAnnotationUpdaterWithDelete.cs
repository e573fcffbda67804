using System.Collections.Generic;
using System.Runtime.InteropServices;

using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

using Autodesk.Catalyst.Components.Core.Math;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
	/// <summary>
	/// Goes through the library to check all the 3DA dimension values to make sure all functions pass validation.
	/// </summary> 
	public class FreewayAnnotationUpdaterWithDelete : FreewayAnnotationUpdater
	{
		Request mParentRequest;

		public FreewayAnnotationUpdaterWithDelete(FreewayDocument fdoc, Request parentRequest, FreewayStatus stat, [MarshalAs(UnmanagedType.U1)] bool preview)
			: base (fdoc, stat, preview)
		{
			mParentRequest = parentRequest;
		} // FreewayAnnotationUpdaterWithDelete


		/// <summary>
		/// Called after visiting all the annotation planes, this deletes the annotation planes that do not have
		/// an external reference, and merges coincident planes.
		/// </summary>
		public override void PostVisitAll()
		{
			// Delete any dimensions that were out of date
			foreach (Freeway3DADimension gcSick in SickDimensions)
			{
				// Every queued request targets the document's root component, whatever component
				// the parent request was built for.
				FIDelete3DADimensionRequest gcDeleteRequest = new FIDelete3DADimensionRequest(mFreewayDocument, mFreewayDocument.RootComponent, gcSick);
				mParentRequest.QueueRequest(gcDeleteRequest);
			} // foreach

			// Rebuild dimensions that were disconnected in order to migrate them to new planes
			foreach (Freeway3DADimension dimension in UnavailableAPDimensions)
			{
				// These dimensions lost their plane reference and are rebuilt so they move onto a
				// new plane.
				FIUpdateAndCreateDimensionAPRequest createRequest = new FIUpdateAndCreateDimensionAPRequest(mFreewayDocument, mFreewayDocument.RootComponent, dimension, false);
				mParentRequest.QueueRequest(createRequest);
			} // foreach

			// Delete any annotation planes that need patching
			foreach (FreewayAnnotationPlane plane in SickAnnotationPlanes)
			{
				FIDeleteAnnotationPlaneRequest deleteRequest = new FIDeleteAnnotationPlaneRequest(mFreewayDocument, mFreewayDocument.RootComponent, plane);
				mParentRequest.QueueRequest(deleteRequest);

				// Rebuild dimensions that were disconnected in order to migrate them to new planes
				foreach (Freeway3DADimension dimension in plane.Freeway3DADimensions)
				{
					FIUpdateAndCreateDimensionAPRequest createRequest = new FIUpdateAndCreateDimensionAPRequest(mFreewayDocument, mFreewayDocument.RootComponent, dimension, false);
					mParentRequest.QueueRequest(createRequest);
				} // foreach
			} // foreach plane
			
			// Planes with no dimensions are dropped outright, with no rebuild step.
			foreach (FreewayAnnotationPlane deleteMe in EmptyAnnotationPlanes)
			{
				FIDeleteAnnotationPlaneRequest gcDeleteRequest = new FIDeleteAnnotationPlaneRequest(mFreewayDocument, mFreewayDocument.RootComponent, deleteMe);
				mParentRequest.QueueRequest(gcDeleteRequest);
			} // foreach

			// Now handle the coplanar duplicates among the root component's planes
			List<FreewayAnnotationPlane> plLiveAnnotationPlanes = new List<FreewayAnnotationPlane>();
			List<FreewayAnnotationPlane> plDeadAnnotationPlanes = new List<FreewayAnnotationPlane>();

			// Go through the annotation planes of the root component and make sure they are unique
			// Also move the dimensions of duplicate planes to the remaining plane
			foreach (FreewayAnnotationPlane gcAP in mFreewayDocument.RootComponent.AnnotationPlanes)
			{
				// Preview api is not used here, as everything detected here should be operated on.

				// Check if already exists from list
				FreewayAnnotationPlane gcExisting = GetCoplanarPlane(plLiveAnnotationPlanes, gcAP);

				// If this doesn't exist, add it
				if (null == gcExisting)
				{
					plLiveAnnotationPlanes.Add(gcAP);
					// No work left to do for this plane, so just continue
					continue;
				}

				// Otherwise point the dimensions toward the right annotation plane
				foreach (Freeway3DADimension gcDim in gcAP.Freeway3DADimensions)
				{
					// Update & replace with normal request
					FIUpdateDimensionAPRequest updateApRequest = new FIUpdateDimensionAPRequest(mFreewayDocument, mFreewayDocument.RootComponent, gcDim, gcExisting, false);
					// Each dimension is moved before its plane's delete is queued, so no dimension
					// is left pointing at a deleted plane.
					mParentRequest.QueueRequest(updateApRequest);
				} // foreach

				// Schedule for deletion
				plDeadAnnotationPlanes.Add(gcAP);
			} // foreach plane

			// Delete everything that was duplicate
			foreach (FreewayAnnotationPlane deleteMe in plDeadAnnotationPlanes)
			{
				FIDeleteAnnotationPlaneRequest gcDeleteRequest = new FIDeleteAnnotationPlaneRequest(mFreewayDocument, mFreewayDocument.RootComponent, deleteMe);
				mParentRequest.QueueRequest(gcDeleteRequest);
			} // foreach

			// Now finally bring the UI back online
			mFreewayDocument.Draw();
		} // PostVisitAll


		/// <summary>
		/// Returns the coplanar plane if one exists.
		/// </summary>
		/// <param name="planeList"></param>
		/// <param name="planeToCheck"></param>
		/// <returns>the coplanar plane if one exists, or null</returns>
		public FreewayAnnotationPlane GetCoplanarPlane(List<FreewayAnnotationPlane> planeList, FreewayAnnotationPlane planeToCheck)
		{
			foreach (FreewayAnnotationPlane plane in planeList)
			{
				// Coplanar within the default tolerance, not exactly equal; nearly matching planes
				// also count as duplicates.
				if (plane.Location.isCoplanarTo(planeToCheck.Location, Tol.defaultTol))
					return plane;
			}

			return null;
		} // GetCoplanarPlane
	} // FreewayAnnotationUpdaterWithDelete
} // namespace Autodesk.Catalyst.Freeway.Components.FIRequests
