using System;
using System.Linq;

using AdComponents = Autodesk.Catalyst.Components.Core;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
	/**
	 *	@class FICoplanarRelationshipRequest is a freeway relationship request that creates a coplanar relationship
	 *		between two faces. This is mostly useful for tweaking planar faces that are parallel, at a given distance from
	 *		each other.
	 */
	public class FICoplanarRelationshipRequest : FIRelationshipRequest
	{
		private double mOffset ;


		//	##############################
		//	#	Constructors, destructors.   #
		//	##############################

		public FICoplanarRelationshipRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, Double offset, bool bForPreview)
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
		 *	@method OnSetup overrides the parents method so as to manufature a freeway coplanar relationship and then returns
		 *		it to the parent. The parent then adds the returned reference to its internal reference.
		 */
		public override FreewayRelationship OnSetup()
		{
			// All referenced faces are passed in the order they were added, with mOffset as the
			// distance between them.
			FreewayRelationship rel = (FreewayRelationship) GetFreewayComponent().Relationships.AddCoplanar(( Faces ), mOffset ) ;
			// Sets the field here as well as returning the value, so Relationship is valid even
			// when OnSetup is called directly, as in LockIfNecessary.
			mRelationship = rel ;
			return rel ;
		}


		//	#	Overridden from Parent Method.	#
		//	######################################

		/**
		 *	@method Execute Sets up a transaction to hold onto the freeway relationship incase of undo or destruction of the parent's ownership of the required
		 *		memory.
		 */
		public override void Execute( ref FreewayStatus status )
		{
			base.Execute(ref status) ;
			// Created after base.Execute, because the first pre-solve during that call is what
			// sets Relationship.
			new  FICreateRelationshipTransaction (GetFreewayDocument(), Relationship, Preview) ;
		}
	}
}
