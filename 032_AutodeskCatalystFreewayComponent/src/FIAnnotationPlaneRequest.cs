using System.Collections.Generic;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.ExceptionServices;
using System.Security;
using System.Security.Permissions;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Versioning;
using System.Runtime.CompilerServices;

using Autodesk.Catalyst.Freeway.PlugIns.Interfaces;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.Components.FIBodyUtil;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.Components.FITransaction;

using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.Interfaces.Body;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
	/// <summary>
	/// Class FIAnnotationPlaneRequest
	/// </summary>
	public class FIAnnotationPlaneRequest : FIRequest
	{
		private TagIdType						mFaceID;
		private FreewayOccurrencePath			mPathToFace;
		private BoundedPlane					mBoundedPlane;

		/// <summary>
		/// FIAnnotationPlaneRequest Constructor (relative to occurrence path)
		/// </summary>
		public FIAnnotationPlaneRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, BoundedPlane boundedPlane, [MarshalAs(UnmanagedType.U1)] bool bForPreview)
			: base(gcDocument, gcComponent, bForPreview)
		{
			// If the assignment throws, the flag stays false and the finally block disposes the
			// partly built request.
			bool bConstructed = false;

			try
			{
				mBoundedPlane	= boundedPlane;
				bConstructed	= true;
			}
			finally
			{
				// check in case base constructor throws an exception to cause this class to destruct
				if (!bConstructed)
				{
					Dispose(true);
				}
			}
		}
		
		public FIAnnotationPlaneRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, FreewayOccurrencePath pathToFace, TagIdType FaceID, [MarshalAs(UnmanagedType.U1)] bool bForPreview)
			: base(gcDocument, gcComponent, bForPreview)
		{
			bool bConstructed = false;

			try
			{
				mPathToFace		= pathToFace;
				mFaceID			= FaceID;
				bConstructed	= true;
			}
			finally
			{
				// check in case base constructor throws an exception to cause this class to destruct
				if (!bConstructed)
				{
					Dispose(true);
				}
			}
		} // FIAnnotationPlaneRequest

		/// <summary>
		/// Get the annotation plane of the component that is coplanar to the given plane, or create a new one
		/// </summary>
		/// <returns>the annotation plane passed back to the application, may or may not be a different object than the one created by this method</returns>
		public static FreewayAnnotationPlane GetAnnotationPlane(FreewayComponent gcComponent, BoundedPlane boundedPlane, [MarshalAs(UnmanagedType.U1)] bool bCreateTransaction)
		{
			// Get the document and check for exceptions
			FreewayDocument gcDocument = gcComponent.Document as FreewayDocument;
			// A component whose document is not a FreewayDocument gets null instead of a plane.
			if (null == gcDocument)
				return null;

			BoundedPlane gcTransformedPlane = boundedPlane;
			AssociativeBoundedPlane gcAssocBndPlane = boundedPlane as AssociativeBoundedPlane;
			// If it's an associative bounded plane, we need to iterate the path
			if (null != gcAssocBndPlane)
			{
				// Transform the plane to the parent coordinate system.
				gcTransformedPlane = gcAssocBndPlane.GetTransformedPlane();
			}

			// Loop through all possibilites to find an existing annotation plane
			foreach (FreewayAnnotationPlane gcExistingPlane in gcComponent.AnnotationPlanes)
			{
				BoundedPlane gcTestPlane = gcExistingPlane.AssociativePlane();

				AssociativeBoundedPlane gcTestAssocPlane = gcTestPlane as AssociativeBoundedPlane;

				if (null != gcTestAssocPlane)
				{
					gcTestPlane = gcTestAssocPlane.GetTransformedPlane();
				}

				// The first coplanar plane wins, and it is reused in place of a new one, so no
				// transaction is recorded for it.
				if (null != gcTestPlane && gcTestPlane.isCoplanarTo(gcTransformedPlane, Tol.defaultTol))
				{
					// Go ahead and enable direct editing on the existing plane
					gcExistingPlane.IsCreating = true;
					gcExistingPlane.DrawCorner = true;
					gcExistingPlane.Visible = true;

					// Return the plane passed back to the application
					return gcExistingPlane;
				}
			}

			// Need to create a new annotation plane
			List<TagIdType> plTagIDs = new List<TagIdType>();
			List<FreewayTrackInstEnt> plTrackInstEnts = new List<FreewayTrackInstEnt>();

			// Get assocType and arrays
			AssociateType assocType = AssociateType.kNoAssociate;

			if (null != gcAssocBndPlane)
			{
				// ObjectIds and ObjectPaths are walked by the same index, so both lists must have
				// the same length.
				plTagIDs = gcAssocBndPlane.ObjectIds;
				List<FreewayOccurrencePath> plCompPaths = gcAssocBndPlane.ObjectPaths;

				for (int i = 0; i < plTagIDs.Count; ++i)
				{
					// Create Trackers for each face
					FreewayTrackInstEnt gcSurfTracker = FreewayTrackInstEnt.CreateSurfaceTracker(plTagIDs[i], gcDocument, plCompPaths[i]);
					FreewayTrackInstEnt gcCurveTracker = FreewayTrackInstEnt.CreateCurveTracker(plTagIDs[i], gcDocument, plCompPaths[i]);

					// A surface tracker is preferred; a face with neither tracker is skipped, so
					// there can be fewer trackers than tag IDs.
					if (null != gcSurfTracker)
						plTrackInstEnts.Add(gcSurfTracker);
					else if (null != gcCurveTracker)
						plTrackInstEnts.Add(gcCurveTracker);
				}

				assocType = gcAssocBndPlane.AssocType;
			}

			// Create the annotation plane object in the component with the appropriate tagidType
			FreewayAnnotationPlane gcReturnPlane = new FreewayAnnotationPlane(gcComponent, boundedPlane, plTrackInstEnts, plTagIDs, assocType);
			
			// Do these regardless...
			gcReturnPlane.IsCreating = true;
			gcReturnPlane.DrawCorner = true;

			// Refreshes the plane from its tracked references before the transaction records it.
			gcReturnPlane.UpdateFromReferences();

			// Create a transaction
			if (bCreateTransaction)
				new FIAnnotationPlaneTransaction((FreewayDocument)gcComponent.Document, gcReturnPlane, bCreateTransaction);

			return gcReturnPlane;
		} // GetAnnotationPlane


		/// <summary>
		///  Get the annotation plane for the plane of the given face
		/// </summary>
		/// <returns>the annotation plane passed back to the application, may or may not be a different object than the one created by this method</returns>
		public static FreewayAnnotationPlane GetAnnotationPlane(FreewayComponent gcComponent, FreewayOccurrencePath pathToFace, TagIdType faceID, [MarshalAs(UnmanagedType.U1)] bool bCreateTransaction)
		{
			// Get the plane of the face by TagIdType
			BoundedPlane gcBoundedPlane = FIBodyUtility.GetPlaneInfo(faceID);

			// If this already exists within the occurrence path, change its value
			if (null != pathToFace)
			{
				// Component: We are working with part of a component,or a sub-assembly.
				// The transformation values from plane info are relative to the parent
				// world, so we must determine a transformation for these coordinates
				// relative to the component's parent world.
				Matrix3d gcParentWorldTrans = ((ModelSheet3D)(gcComponent.Document as FreewayDocument).Sheet3D).Model.ComponentInstance.ChildToParentTransform;
				// Inverting gives parent-to-child, so the product maps face coordinates from the
				// path's frame into this component's frame.
				gcParentWorldTrans.invert();

				Matrix3d gcPathTrans = pathToFace.NetTransformation;
				Matrix3d gcTotalTrans = gcParentWorldTrans * gcPathTrans;

				// Assume that we'll find it since we had a transversal path to start with
				gcBoundedPlane = gcBoundedPlane.transformBy(gcTotalTrans) as BoundedPlane;
			}

			return GetAnnotationPlane(gcComponent, gcBoundedPlane, bCreateTransaction);
		} // GetAnnotationPlane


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
		}  // ~FIAnnotationPlaneRequest
	} // FIAnnotationPlaneRequest
} // namespace Autodesk.Catalyst.Freeway.Components.FIRequests
