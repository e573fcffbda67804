using System.Linq;

using AdComponents = Autodesk.Catalyst.Components.Core;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
	/**
	 *	@class FICylCylHeightRelationshipRequest is a request for creating CylCylHeight relationships, i.e. relationships between two cylindrical faces (as opposed to a cylindrical edge
	 *		and planar face
	 */
	public class FICylCylHeightRelationshipRequest : FIRelationshipRequest
	{
		private double mDistance ;


		//	############################
		//	#	Constructors/Destructors   #
		//	############################

		public FICylCylHeightRelationshipRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, double distance, bool bForPreview)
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
			// Takes the edge list and mDistance; faces added to this request are ignored here.
			FreewayRelationship rel = GetFreewayComponent().Relationships.AddCylCylHeight ( Edges, mDistance ) ;
			// Set here because the base class reads the relationship back through this field as
			// well as the return value.
			mRelationship = rel ;
			return rel ;
		}

		/**	@method Execute overidden from base class.
		 */
		public override void Execute( ref FreewayStatus status )
		{
			base.Execute ( ref status ) ;
			// Must run after base.Execute, which triggers the pre-solve that creates the
			// relationship.
			new  FICreateRelationshipTransaction ( GetFreewayDocument (), Relationship, Preview ) ;
		}
	}
}
