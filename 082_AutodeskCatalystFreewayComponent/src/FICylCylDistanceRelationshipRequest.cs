using System.Linq;

using AdComponents = Autodesk.Catalyst.Components.Core;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;


namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
	/**
	 *	@class FICylCylDistanceRelationshipRequest is a request for creating a distance between two parallel cylindrical faces. The tweaker is
	 *		enabled to maintain the planar locate of the two cylindrical faces, until this distance is edited.
	 */
	public class FICylCylDistanceRelationshipRequest : FIRelationshipRequest
	{
		/**
		 *	@member mDistance Designates the distance between the two parallel cylindrical faces.
		 */
		private double mDistance;

		//	############################
		//	#	Constructors/Destructors   #
		//	############################

		public FICylCylDistanceRelationshipRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, double distance, bool bForPreview)
			: base(gcDocument, gcComponent, bForPreview)
		{
			bool bSetupOk = false;
			try
			{
				mDistance = distance;
				bSetupOk = true;
			}
			finally
			{
				if (!bSetupOk) { base.Dispose(true); }
			}
		}

		#region - Produce2011 Code Change -
		/**
		 *	@method Dispose Allows for cleanup of the request, this is recommended by Microsoft so as to
		 *		support garbage collection.
		 */
		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				base.Dispose(true);
			}
			else
			{
				base.Dispose(disposing);
			}
		}
		#endregion

		//	####################
		//	#	API Methods.   #
		//	####################

		//	#	Overidden from base class.	#
		//	########################################
		
		/**	@method OnSetup		overidden from base class, creates the requested relationship is then returns the
		 *		freeway relationship for storage.
		 */
		public override FreewayRelationship OnSetup()
		{
			// Cylinders are given by the edge list; faces added to this request are not used by
			// this relationship.
			FreewayRelationship rel = GetFreewayComponent().Relationships.AddCylCylDistance ( Edges, mDistance ) ;
			// Kept in the field so Relationship is valid whether setup_ or another caller invoked
			// OnSetup.
			mRelationship = rel ;
			return rel ;
		}

		/**	@method Execute overidden from base class.
		 */
		public override void Execute( ref FreewayStatus status )
		{
			base.Execute ( ref status ) ;
			// Created after base.Execute because Relationship is set during the first pre-solve of
			// that call.
			new FICreateRelationshipTransaction ( GetFreewayDocument (), Relationship, Preview ) ;
		}
	}
}
