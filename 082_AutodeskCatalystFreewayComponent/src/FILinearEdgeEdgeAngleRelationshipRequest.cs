using System.Linq;

using AdComponents = Autodesk.Catalyst.Components.Core;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
	/**
	 *	@class FILinearEdgeEdgeAngleRelationshipRequest is a freeway relationship request that is used with references to
	 *		linear edges. This enables the tweaker such that these references maintain
	 *		a relationship where the edges form the given angle.
	 */
	public class FILinearEdgeEdgeAngleRelationshipRequest : FIRelationshipRequest
	{
		/**
		 *	@member mAngle Identifies that angle between the selected edges that is held constant through the tweaking process.
		 *		Note: The edges mustn't be on the same face, nor can they be coaxially aligned, this is just like point-point angle that was loved in sketches.
		 */
		private double mAngle;
		/// <summary>
		/// Set in the constructor but not passed to the engine in OnSetup.
		/// </summary>
		private bool mOnRight1;
		private bool mOnRight2;
		
		public FILinearEdgeEdgeAngleRelationshipRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, double angle, bool bForPreview)
			: base(gcDocument, gcComponent, bForPreview)
		{
			bool bSetupOk = false ;
			try
			{
				mAngle = angle ;
				mOnRight1 = false;
				mOnRight2 = true;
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
				base.Dispose(disposing) ;
			}
		}
		#endregion

		//	#############################
		//	#	Public API. #
		//	#############################

		//	#	Setup Method. #
		//	############################################

		/**
		 *	@method OnSetup overrides the parents method, and manufactures the necessary freewayrelationship to allow for adjustments to tweakers.
		 */
		public override FreewayRelationship OnSetup()
		{
			// Unlike the other requests, mRelationship is not set here; it holds the result only
			// when the base class's setup_ assigns the return value, not when OnSetup is called
			// directly.
			return GetFreewayComponent().Relationships.AddLinearEdgeEdgeAngle(Edges, mAngle); // note less parameters
		}


		//	#	Overridden from parents method.    #
		//	######################################

		/**
		 *	@method Execute overidden from parents method and sets up a transaction to store the relationship for later reference.
		 */
		public override void Execute(ref FreewayStatus status)
		{
			base.Execute(ref status) ;
			// Relationship is non-null here only because setup_ stored OnSetup's result during
			// base.Execute.
			new FICreateRelationshipTransaction ( GetFreewayDocument (), Relationship, Preview ) ;
		}
	}
}
