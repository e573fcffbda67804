using System.Linq;

using AdComponents = Autodesk.Catalyst.Components.Core;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
	/**
	 * @class FICylCylRadialDistanceRelationshipRequest is a request to create radial distance between cylindrical faces i.e between the outside of one cyl face
	 * 	and inside of another cyl face. This relationship is used to stop the collision of two cylindrical faces such as two cylindrical holes.
	 */

	public class FICylCylRadialDistanceRelationshipRequest : FIRelationshipRequest
	{
		/**
		 *	@member mDistance Designates the radial distance between the two cylindrical faces.
		 */
		private double mDistance;

		//	############################
		//	#	Constructors/Destructors   #
		//	############################

		public FICylCylRadialDistanceRelationshipRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, double distance, bool bForPreview)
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
			// Cylinders come from the edge list; mDistance is the radial distance to keep between
			// them.
			FreewayRelationship rel = GetFreewayComponent().Relationships.AddCylCylRadialDistance ( Edges, mDistance ) ;
			// Stored here as well as returned, so Relationship stays valid outside setup_.
			mRelationship = rel ;
			return rel ;
		}

		/**	@method Execute overidden from base class.
		 */
		public override void Execute( ref FreewayStatus status )
		{
			base.Execute ( ref status ) ;
			// Created after base.Execute, because the relationship is only built during that
			// solve.
			new FICreateRelationshipTransaction ( GetFreewayDocument (), Relationship, Preview ) ;
		}
	}
}
