/*
 * Turns an existing 3D annotation dimension into a tweaker request that edits the relationship
 * behind it. The constructor copies the dimension's value and relationship and attaches the faces
 * and edges the dimension references. PreExecute first locks an unlocked dimension: relationships
 * of other dimensions on the same edges are removed, a new relationship is built through
 * BodyMod3DAUtil, and undoable transactions record each change. Execute then makes that
 * relationship primary, and on each later pre-solve OnPreReSolve reloads it with the dimension
 * reattached. Two internal transactions support this: one unloads the relationship from the
 * tweaker on undo, one removes or restores a displaced relationship.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using AdComponents = Autodesk.Catalyst.Components.Core;
using Freeway = Autodesk.Catalyst.Freeway ;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.FIBodyUtil;
using Autodesk.Catalyst.Freeway.Components.FITransaction;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
	/// <summary>
	/// Abstract, so a concrete subclass is needed; OnSetup stays abstract from
	/// FIRelationshipRequest because this class does not override it.
	/// </summary>
	public abstract class FIEdit3DARelationshipRequest : FIRelationshipRequest
	{
		private Freeway3DADimension mDimension ;
		private Double mValue ;

		//	##############################
		//	#	Constructors, destructors.   #
		//	##############################

		/**
		 *	This constructor takes a document, component, and forPReview flag. It then passes then along to its parent
		 *		for hanlding.
		 */
		public FIEdit3DARelationshipRequest ( FreewayDocument gcDocument, FreewayComponent gcComponent, Freeway3DADimension dim, bool bForPreview ) : base ( gcDocument, gcComponent, bForPreview )
		{
			bool bSetupOk = false ;
			try
			{
				mDimension = dim ;
				// Copied once here; setting Value later does not touch mDimension, and
				// LockIfNecessary reads mDimension.Value directly.
				mValue = dim.Value ;
				// Taken from the dimension as it stands; for an unlocked dimension LockIfNecessary
				// replaces it when Status stays OK.
				mRelationship = mDimension.Relationship;
				// Get references from dimension to create relationship from.
				this.AttachGeometry ();

				this.SetSMIManagedHistory ( true ) ;
				bSetupOk = true ;
			}
			finally
			{
				if ( ! bSetupOk ) { base.Dispose(true) ; }
			}
		}

		//	####################
		//	#	Public API.    #
		//	####################
		//	#	Accessors and mutators.   #
		//	###############################

		public double Value
		{
			get { return mValue ; }
			set { mValue = value ; }
		}
		
		//	#	Execution.     #
		//	####################

		public override void PreExecute()
		{
			this.LockIfNecessary () ;
			// If locking left Status failed, execution is disabled, yet base.PreExecute still
			// runs.
			if ( Status.IsOK () == false )
			{
				this.ExecuteEnabled = false  ;
			}
			base.PreExecute () ;
		}

		/**
		 *	@method Execute Sets the relationship. Then calls its parents execute.
		 */
		public override void Execute( ref FreewayStatus status )
		{
			// Registered as primary before the base execution runs; base.Execute then marks the
			// request executed, so later pre-solve callbacks go to OnPreReSolve instead of
			// OnSetup.
			Tweaker.AddPrimaryRelationship(mRelationship);
			base.Execute ( ref status ) ;
		}

		//	#	re-entrance/contuation methods.    #
		//	##########################################


		public override void OnPreReSolve()
		{
			// Unloading and re-adding around the dimension reassignment makes the tweaker take the
			// relationship up again with its dimension link restored; the references are assumed
			// unchanged.
			Tweaker.UnloadRelationship ( mRelationship ) ;
			((FreewayDimensionRelationship) mRelationship).Dimension = mDimension ;
			Tweaker.AddRelationship ( mRelationship ) ;
		}

		/**
		 *	@method OnLock is a callback for lock that lets us implement specific functionality by relationship type.
		 */
		public virtual void OnLock () { }


		//	#################################
		//	#	Protected/private methods   #
		//	#################################

		/**
		 *	@method AttachGeometry is mean to attach getry to the request to set up tweaker
		 */
		private void AttachGeometry ()
		{
			int nI ;
			System.Collections.Generic.List<Autodesk.Catalyst.Freeway.Components.FITag.TagIdType> vFaces = new System.Collections.Generic.List<Autodesk.Catalyst.Freeway.Components.FITag.TagIdType> () ;
			System.Collections.Generic.List<Autodesk.Catalyst.Freeway.Components.FITag.TagIdType> vEdges = new System.Collections.Generic.List<Autodesk.Catalyst.Freeway.Components.FITag.TagIdType> () ;

			// A false return or empty lists leave Faces and Edges empty; faces are added before
			// edges, each with its position in its own list.
			if ( mDimension.GetReferencesForRelationship ( vFaces, vEdges ) )
			{
				if ( vFaces.Count >= 1 || vEdges.Count >= 1)
				{
					for ( nI = 0; nI < vFaces.Count; nI++ )
					{
						AddFace( vFaces[nI], nI ) ;
					}
					for ( nI = 0; nI < vEdges.Count; nI++ )
					{
						AddEdge( vEdges[nI], nI ) ;
					}
				}
			}
		}

		private void LockIfNecessary ()
		{
			// Only an unlocked dimension gets a new relationship; a locked one keeps the
			// relationship read in the constructor.
			if ( ! mDimension.Locked )
			{
				// Each dimension in the root component whose referenced edges match this one's
				// loses its relationship before the new one is made; the transaction records it so
				// undo can restore it.
				foreach ( Freeway3DADimension checkDim in GetFreewayDocument().RootComponent.FreewayDimensions )
				{
					if ( mDimension.AreReferencedEdgesIdentical ( checkDim ) )
					{
						if ( checkDim.Relationship != null )
						{
							// Kept before the field is cleared, since the transaction needs the
							// removed relationship.
							FreewayRelationship newRel = checkDim.Relationship ;
							checkDim.Relationship.Parent.Remove ( checkDim.Relationship ) ;
							checkDim.Relationship = null ;
							new FIDeleteRelationshipOnSameEdgesTransaction ( GetFreewayDocument (), checkDim, newRel ) ;
						}
					}
				}

				// Obtains a creation request using the dimension's current value; failures are
				// reported through Status, checked next.
				FIRelationshipRequest relReq = BodyMod3DAUtil.GetCreateRelationshipRequest ( mDimension, GetFreewayDocument (), mDimension.Value, this.Preview, this.Status ) ;
				if ( Status.IsOK ( ) )
				{
					// Only the helper request's OnSetup is called, to obtain the relationship
					// object; the helper request is not executed.
					mRelationship = relReq.OnSetup () ;
					// remove relationship if the preview is canceled.
					new FICreateRelationshipTransaction ( GetFreewayDocument (), Relationship, Preview ) ;
					// Linked both ways so OnPreReSolve can cast the relationship to
					// FreewayDimensionRelationship and reattach the dimension.
					mDimension.Relationship = Relationship ;
					((FreewayDimensionRelationship) Relationship).Dimension = mDimension ;

					new FI3DARelationshipTransaction ( GetFreewayDocument (), mDimension, (FreewayDimensionRelationship) Relationship , Preview) ;

					// In preview, the extra transaction unloads the relationship from this
					// request's tweaker when the preview is undone.
					if (Preview == true)
					{
						// when doing preview, we have to remove this relationship from
						// this request in ondisable.
						new FIUnloadRelationshipFromTweakerTransaction ( GetFreewayDocument (), this, mRelationship, Preview ) ;
					}

					// Subclass hook, reached only after a relationship was created here.
					OnLock () ;
				}
			}
		}

        #region - Produce2011 Code Change -

        /**
		 *	@method Dispose Allows for cleanup of the request, this is recommended by Microsoft so as to
		 *		support garbage collection.
		 */
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool p)
		{
			// Both branches pass the flag unchanged to the base class.
			if (p)
			{
				base.Dispose(true) ;
			}
			else
			{
			base.Dispose(false) ;
			}
		}
#endregion
	}

	/// <summary>
	/// Does nothing on redo; on undo it unloads the relationship from the given request's tweaker.
	/// </summary>
	internal class FIUnloadRelationshipFromTweakerTransaction : FIFreewayTransaction
	{
		private FreewayRelationship mRelationship ;
		private FIMultiBodyModificationWithSolveRequest mReq;

		#region Constructor/ Destructor
		public FIUnloadRelationshipFromTweakerTransaction ( FreewayDocument gcDocument, FIMultiBodyModificationWithSolveRequest req, FreewayRelationship gcRelationship, bool bPreview ) : base ( gcDocument, bPreview )
		{
			bool bSetupOk = false;
			try
			{
				mRelationship = gcRelationship;
                mReq = req;

				bSetupOk = true ;
			}
			finally
			{
				if ( ! bSetupOk ) { this.Dispose () ; }
			}

		}
		#endregion

		#region FIFreewayTransaction Members
		public override void Undo ()
		{
            mReq.Tweaker.UnloadRelationship(mRelationship);
		}

		public override void Redo ()
		{
		}
		
		public override uint Size
		{
			get { return 4 ; }
		}
		#endregion

	}
	/// <summary>
	/// Records a relationship removed from a dimension that shares edges; Redo removes it again and
	/// Undo reattaches it, each refreshing the dimension display.
	/// </summary>
	internal class FIDeleteRelationshipOnSameEdgesTransaction : FIFreewayTransaction
	{
		private Freeway3DADimension mFreeway3DADimension ;
		private FreewayRelationship mFreewayRelationship ;

		/// <summary>
		/// Always created as non-preview, unlike the other transactions in this file, which pass
		/// the request's Preview flag.
		/// </summary>
		public FIDeleteRelationshipOnSameEdgesTransaction ( FreewayDocument gcDocument, Freeway3DADimension dim, FreewayRelationship rel )
			: base ( gcDocument, false )
		{
			bool bSetupOk = false;
			try
			{
			mFreeway3DADimension = dim ;
			mFreewayRelationship = rel ;
				bSetupOk = true ;
			}
			finally
			{
				if ( ! bSetupOk ) { this.Dispose () ; }
			}
		}

		public override void Undo()
		{
			Freeway3DADimension dim = mFreeway3DADimension as Freeway3DADimension ;
			if ( null != dim )
			{
				dim.Relationship = mFreewayRelationship ;
				FreewayRelationship rel = (FreewayRelationship)mFreewayRelationship ;
				// Adding back to the relationship's own Parent reverses the Remove done in
				// LockIfNecessary.
				rel.Parent.Add ( rel ) ;
				mFreeway3DADimension.UpdateDimensionDisplayNode () ;
			}
		}

		public override void Redo()
		{
			Freeway3DADimension dim = mFreeway3DADimension as Freeway3DADimension ;
			if ( null != dim )
			{
				dim.Relationship = null ;
				FreewayRelationship rel = (FreewayRelationship)mFreewayRelationship ;
				rel.Parent.Remove ( rel ) ;
				mFreeway3DADimension.UpdateDimensionDisplayNode () ;
			}
		}
	}
}
