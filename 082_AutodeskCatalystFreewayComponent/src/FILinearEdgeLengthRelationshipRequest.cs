using System;
using System.Linq;

using AdComponents = Autodesk.Catalyst.Components.Core;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
	/**
	 *	@class FILinearEdgeLengthRelationshipRequest creates a freeway linear edge length relationship. This means that the body can be tweaked,
	 *		so that the edge length of the designated edge does not change.
	 */
	public class FILinearEdgeLengthRelationshipRequest : FIRelationshipRequest
	{
		private double mOffset ;


		//	##############################
		//	#	Constructors, destructors.   #
		//	##############################

		public FILinearEdgeLengthRelationshipRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, Double offset, bool bForPreview)
			: base(gcDocument, gcComponent, bForPreview)
		{
			bool bSetupOk = false ;
			try
			{
				mOffset = offset ;
				bSetupOk = true ;
			}
			finally
			{
				if ( ! bSetupOk ) { base.Dispose(true) ; }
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
		//	#	Public API.    #
		//	####################

		//	#	Create the freeway relationship.    #
		//	##########################################

		/**
		 *	@method OnSetup overrides the parents method so as to manufature a freeway linear edge length relationship and then returns
		 *		it to the parent. The parent then adds the returned reference to its internal reference.
		 */
		public override FreewayRelationship OnSetup()
		{
			// Only the first edge is used; with no edges added, Edges[0] throws
			// ArgumentOutOfRangeException.
			FreewayRelationship rel = GetFreewayComponent().Relationships.AddLinearEdgeLength ( Edges[0], mOffset ) ;
			// Stored here too so callers that call OnSetup directly, such as LockIfNecessary, read
			// it from Relationship.
			mRelationship = rel ;
			return rel ;
		}

		//	#	Overriden from expected parent classes.    #
		//	#################################################

		/**
		 *	@method Execute Sets up the necessary transaction before execution.
		 */
		public override void Execute( ref FreewayStatus status )
		{
			base.Execute ( ref status ) ;
			// Follows base.Execute so that the relationship made in the first pre-solve is the one
			// recorded.
			new FICreateRelationshipTransaction ( GetFreewayDocument (), Relationship, Preview ) ;
		}
	}
}
