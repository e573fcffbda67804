using System.Linq;

using AdComponents = Autodesk.Catalyst.Components.Core;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
	/**
	 *	@class FICylRadiusRelationshipRequest creates a cyl radius relationship. This means that the body can be tweaked,
	 *		so that the radius or diameter of the referenced cylinder does not change.
	 */
	public class FICylRadiusRelationshipRequest : FIRelationshipRequest
	{
		/// <summary>
		/// Read as a radius when mIsRadius is true and as a diameter otherwise, for example 5 as a
		/// radius or 10 as a diameter for the same cylinder.
		/// </summary>
		private double mSize;
		private bool mIsRadius;

		//	##############################
		//	#	Constructors, destructors.   #
		//	##############################

		public FICylRadiusRelationshipRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, double size, bool isRadius, bool bForPreview)
			: base(gcDocument, gcComponent, bForPreview)
		{
			bool bSetupOk = false ;
			try
			{
				mSize = size ;
				mIsRadius = isRadius ;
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
		 *	@method OnSetup overrides the parents method so as to manufature a freeway cylinder radius relationship and then returns
		 *		it to the parent. The parent then adds the returned reference to its internal reference.
		 */
		public override FreewayRelationship OnSetup()
		{
			// Only the first edge is used; with no edges, Edges[0] throws
			// ArgumentOutOfRangeException.
			FreewayRelationship rel = GetFreewayComponent().Relationships.AddCylRadius ( Edges[0], mSize, mIsRadius ) ;
			// Stored so Relationship is valid when callers invoke OnSetup directly.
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
			// Runs after base.Execute, when the first pre-solve has created the relationship.
			new FICreateRelationshipTransaction ( GetFreewayDocument (), Relationship, Preview ) ;
		}
	}
}
