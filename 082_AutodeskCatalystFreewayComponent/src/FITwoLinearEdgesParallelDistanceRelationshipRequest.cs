using System.Linq;

using AdComponents = Autodesk.Catalyst.Components.Core;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
	/**
	 *	@class FITwoLinearEdgesParallelDistanceRelationshipRequest is a freeway relationship request that is used to fix the distance of closest approach
	 *		between two linear edges. The relationship also maintains the direction cosines to the periphery faces, given they
	 *		are planar and perpendicular to the edges involved in the relationship.
	 */
	public class FITwoLinearEdgesParallelDistanceRelationshipRequest : FIRelationshipRequest
	{
		/**
		 *	@member mOffset The offset or distance between the two linear edges, what we intend to maintain with this relationship.
		 */
		private double mOffset ;


		//	#############################
		//	#	Constructors/Destructors #
		//	#############################

		public FITwoLinearEdgesParallelDistanceRelationshipRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, double offset, bool bForPreview)
			: base(gcDocument, gcComponent, bForPreview)
		{
			bool bSetupOk = false;
			try
			{
				mOffset = offset;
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

		//	#####################
		//	#	API methods.    #
		//	#####################


		//	#	Setup.   #
		//	##################################

		/**
		 *	@method OnSetup		this method meets the obligation of creating and returning a freeway relationship for storage within the request.
		 */
		public override FreewayRelationship OnSetup()
		{
			// The edge list is passed as added; mOffset is the distance to keep between the edges.
			FreewayRelationship rel = (FreewayRelationship) GetFreewayComponent().Relationships.AddTwoLinearEdgesParallelDistance(Edges, mOffset ) ;
			// Assigned here so Relationship is set even if OnSetup is called outside setup_.
			mRelationship = rel ;
			return rel ;
		}


		//	#	Overridden from Parent Class.   #
		//	#####################################

		/**
		 *	@method Execute		sets up a transaction for the relationship in order, so as that a reference is not destroyed.
		 */
		public override void Execute( ref FreewayStatus status )
		{
			base.Execute ( ref status ) ;
			// Follows base.Execute, so the transaction records the relationship made during the
			// first solve rather than null.
			new FICreateRelationshipTransaction(GetFreewayDocument(), Relationship, Preview) ;
		}
	}
}
