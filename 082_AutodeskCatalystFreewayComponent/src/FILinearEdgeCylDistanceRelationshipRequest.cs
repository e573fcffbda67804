using System;
using System.Linq;

using AdComponents = Autodesk.Catalyst.Components.Core;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
	/// <summary>
	/// Creates a distance relationship of mOffset from the referenced edges; the whole edge list
	/// goes to the engine in the order it was added.
	/// </summary>
	public class FILinearEdgeCylDistanceRelationshipRequest : FIRelationshipRequest
	{
		private double mOffset ;


		//	##############################
		//	#	Constructors, destructors.   #
		//	##############################

		public FILinearEdgeCylDistanceRelationshipRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, Double offset, bool bForPreview)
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
		 *	@method OnSetup overrides the parents method so as to manufature a freeway linear edge to cylinder distance relationship and then returns
		 *		it to the parent. The parent then adds the returned reference to its internal reference.
		 */
		public override FreewayRelationship OnSetup()
		{
			// Passes the edge list, not the face list; faces added to this request are not used.
			FreewayRelationship rel = GetFreewayComponent().Relationships.AddLinearEdgeCylDistance ( Edges, mOffset ) ;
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
			// Recorded after the solve has created the relationship; a preview flag goes along so
			// preview-time creation is kept apart.
			new FICreateRelationshipTransaction (GetFreewayDocument(), Relationship, Preview ) ;
		}
	}
}
