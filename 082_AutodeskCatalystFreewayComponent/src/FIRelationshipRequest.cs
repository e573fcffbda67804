using System.Collections.Generic;
using System.Linq;

using AdComponents = Autodesk.Catalyst.Components.Core;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.FIBodyUtil;
using Autodesk.Catalyst.Freeway.Components.FITransaction;
using Autodesk.Catalyst.Freeway.Components.FITag;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
	/**
	 *	@class FIRelationshipRequest is a base class for building freeway relationship requests. It implments Tweaker
	 *	callbacks so that when a relationship is modified, the change gets picked up by the engine.
	 *		This class is the base class for all relationship requests. PreProessRelationshipRequests inherit from this class.
	 *			It registers a pre-solve callback on the FIConstrainedTweaker to set the change.
	 */
	public abstract class FIRelationshipRequest : FIMultiBodyModificationWithSolveRequest
	{
		/// <summary>
		/// Set by OnSetup on the first pre-solve, or taken from the dimension in the 3D annotation
		/// subclass; null until one of those runs.
		/// </summary>
		protected FreewayRelationship mRelationship ;
		/// <summary>
		/// Filled in the order AddFace is called; the coplanar and perpendicular requests pass this
		/// list whole to the engine.
		/// </summary>
		private System.Collections.Generic.List<TagIdType> mFaces ;
		private System.Collections.Generic.List<TagIdType> mEdges ;
		/// <summary>
		/// Becomes true only after Execute returns, so every pre-solve before that builds the
		/// relationship and every later one re-solves it.
		/// </summary>
		private bool mbBeenExecuted ;
		private FreewayComponent mComponent ;
		/// <summary>
		/// Index into the created relationship's faces, not into mFaces; -1 means no default face
		/// is grounded.
		/// </summary>
		private int mDefaultFaceToGround ;
		private bool mAnyFaceExplicitlyGrounded ;

		//	####################
		//	#	Constructors   #
		//	####################

		/**
		 *	This constructor sets the document, component, and forPreview members. It then returns ownership to
		 *		its subclasses.
		 */
		public FIRelationshipRequest ( FreewayDocument gcDocument, FreewayComponent gcComponent, bool bForPreview ) : base ( gcDocument, gcComponent, bForPreview)
		{
			bool bSetupOk = false ;
			try
			{
				mComponent = gcComponent ;
				mFaces = new System.Collections.Generic.List<TagIdType>(2) ;
				mEdges = new System.Collections.Generic.List<TagIdType>(2) ;

				// The handler is registered before any field is set, so setup_ must only run from
				// the solver, after construction has ended.
				Tweaker.OnPreSolve += new PreSolveCallback ( this.setup_ ) ;

				// Initialize pointers.
				mRelationship =   null ;
				mAnyFaceExplicitlyGrounded = false ;
				mDefaultFaceToGround = -1 ;
				mbBeenExecuted =  false ;

				bSetupOk = true ;
			}
			finally
			{
				// If any step above throws, the base request is disposed before the exception
				// leaves the constructor.
				if ( ! bSetupOk ) { base.Dispose(true) ; }
			}
		}

		//	####################
		//	#	Public API.    #
		//	####################

		/**
		 *	@method OnSetup creates the relationship for the request and returns it.
		 */
		public abstract FreewayRelationship OnSetup() ;

		//	#	Execution.     #
		//	####################

		/**
		 *	@method PreProcessRelationshipRequest::Execute This method sets a flag that is used during the call to set the relationship. It then
		 *		calls its parents execute method to continue handling the preview.
		 */
		public override void Execute( ref FreewayStatus status )
		{
			// The flag is set after the base call, so a pre-solve raised during this first
			// execution still goes to OnSetup and not to OnPreReSolve.
			base.Execute ( ref status ) ;
			mbBeenExecuted = true ;
		}

		//	#	Set relationship references.    #
		//	#####################################

		public void AddFace(TagIdType faceID, int index)
		{
			// The index argument is not used; order comes only from the order of calls.
			mFaces.Add(faceID);
		}

		public void AddEdge(TagIdType edgeID, int index)
		{
			mEdges.Add(edgeID);
		}

		//	#	re-entry/continuation Methods.  #
		//	####################################

		/**
		 *	@method OnPreReSolve is a method that should be implemented by every PreProcessRelationshipRequest.
		 *		This method performs the removal of the old relationship, and the addition of the new one.
		 *		It can also assume that the overall set of references is the same, allowing it to only change the value
		 *		of the relationship, without testing the edges being referenced.
		 */
		public virtual void OnPreReSolve() { }

		//	#	accessors and mutators	#
		//	##################################

		/**
		 *	@method Faces is used to retreive the list of faces that have been referenced for the relationship
		 */
		public List<TagIdType> Faces
		{
			get { return mFaces ; }
		}

		/**
		 *	@method Edges is used to retreive the list of edges that have been referenced for the relationship
		 */
		public List<TagIdType> Edges
		{
			get { return mEdges ; }
		}

		/**
		 *	@method Relationship is used to get the relationship that the request manufactured.
		 */
		public FreewayRelationship Relationship
		{
			get { return mRelationship ; }
		}
		
		// set face from tag
		// If the geometry is a face, it calls setFaceGrounded(), and if it is an edge
		//   it calls SetEdgeGrounded().
		public void SetEntityGrounded(TagIdType id) {
			// An id that is neither a face nor an edge is ignored without error.
			if (FIBodyUtility.IsFace(id)) {
				SetFaceGrounded(id);
			}
			else if (FIBodyUtility.IsEdge(id)) {
				SetEdgeGrounded(id);
			}
		}

		// called in set grounded when passed a face as an index
		private void SetFaceGrounded(int index)
		{
			// Indexes the relationship's own faces; mRelationship must already be set, as it is
			// after OnSetup in setup_.
			Tweaker.AddPrimaryTweakFace(mRelationship.Faces[index]);
		}

		// ground the face with the given tag and mark a face as explicitly grounded.
		public void SetFaceGrounded(TagIdType faceID)
		{
			// Once any face is grounded explicitly, the default face index is no longer applied in
			// setup_.
			mAnyFaceExplicitlyGrounded = true;
			Tweaker.AddPrimaryTweakFace(faceID);
		}
		
		// set the face faces edge is on to which face is to by grounded.
        public void SetEdgeGrounded(TagIdType edgeID)
		{
			List<TagIdType> tmpFaces = null;
			tmpFaces = new List<TagIdType>(2) ;
			// Every face adjacent to the edge is grounded, so an edge between two faces grounds
			// both of them.
			FIBodyUtility.GetFacesFromEdge(edgeID, ref tmpFaces);

            foreach (Autodesk.Catalyst.Freeway.Components.FITag.TagIdType t in tmpFaces)
            {
                SetFaceGrounded(t);
            }
		}

		// set given face index as default ground face for parametric need.
		public void SetDefaultFaceGrounded(int index)
		{
			mDefaultFaceToGround = index;
		}
		

		//	#################################
		//	#	Protected/private methods   #
		//	#################################

		/**
		 *	@method setup_ This method will check to see if the request has been performed already. If it has it will just call
		 *		the reSolve method, which sets up a relationship for change. If it has not been executed then on Setup
		 *		will be called. It will set the relationship.
		 */
		private void setup_()
		{
			if ( ! mbBeenExecuted )
			{
				// OnSetup runs here, inside the solver's pre-solve callback, and not when the
				// request is constructed.
				mRelationship = OnSetup() ;
				// tweaking face to ground in relationship. This is done to extend the functionality of parametric angle.
				if (!mAnyFaceExplicitlyGrounded)
				{
					// The default face is grounded only on this first setup and only when no face
					// was grounded explicitly before it.
					int index = mDefaultFaceToGround;
					if (index >= 0)
					{
						SetFaceGrounded(index);
					}
				}
			}
			else
			{
				OnPreReSolve() ;
			}
		}

		//	########################
		//	#	Tear down methods. #
		//	#######################

		#region - Produce2011 Code Change -

		/**
		 *	@method Dispose Allows for cleanup of the request, this is recommended by Microsoft so as to
		 *		support garbage collection.
		 */
		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected override void Dispose ( bool p )
		{
			if ( p ) { base.Dispose( true ) ; }
			else { base.Dispose ( false ) ; }
		}
		#endregion
	}
}
