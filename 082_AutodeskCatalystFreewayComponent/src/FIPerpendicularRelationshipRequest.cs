using System.Linq;

using AdComponents = Autodesk.Catalyst.Components.Core;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
	/// <summary>
	/// Makes a perpendicular relationship between the referenced faces at mAngle. Execute records
	/// it for undo only after the solve has created it.
	/// </summary>
	public class FIPerpendicularRelationshipRequest : FIRelationshipRequest
	{
		/**
		 *	@member mAngle The angle that we are relating the faces by, i.e. the angle between the two faces face normals.
		 */
		private double mAngle ;


		//	#############################
		//	#	Constructors/Destructors #
		//	#############################

		public FIPerpendicularRelationshipRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, double angle, bool bForPreview)
			: base(gcDocument, gcComponent, bForPreview)
		{
			bool bSetupOk = false;
			try
			{
				mAngle = angle;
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
		//	#	Public API.    #
		//	####################

		//	#	Setup.  #
		//	#################################

		/**
		 *	@method OnSetup			This method should perfom the necessary operations needed to setup the relationship for the request
		 *		in question and then returns the item it manufactored.
		 *	@return FreewayRelationship* The newly manufactured freeway relationship.
		 */
		public override FreewayRelationship OnSetup()
		{
			// The whole face list goes to the engine; this request does not check how many faces
			// it holds.
			FreewayRelationship rel = (FreewayRelationship) GetFreewayComponent().Relationships.AddPerpendicular(( Faces ), mAngle ) ;
			mRelationship = rel ; 
			return rel ;
		}


		//	#	Overidden from parents method.    #
		//	########################################

		public override void Execute( ref FreewayStatus status )
		{
			base.Execute( ref status ) ;
			// Must follow base.Execute; before it, Relationship is still null for a new request.
			new  FICreateRelationshipTransaction ( GetFreewayDocument (), Relationship, Preview ) ;
		}
	}
}
