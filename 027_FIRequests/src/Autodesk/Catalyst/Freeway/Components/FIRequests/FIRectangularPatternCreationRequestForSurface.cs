using System.Collections.Generic;

using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.Components.FITransaction;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    /// <summary>
    /// This is the Rectangular Pattern Feature Request for Surface. Call PopulateFeatureData()
    /// when you are ready to create pattern feature and call EditFinishRequest 
    /// when you want to get it updated properly.
    /// </summary>
	public class FIRectangularPatternCreationRequestForSurface : FIRectangularPatternCreationRequest
	{
        private List<TagIdType> mSurfaceBodies;
        
        private List<TagIdType> mEmptyBodiesForOccurences;
        private List<FreewayBody> mEmptyFreewayBodiesForOccurences;
        
        /// <summary>
        /// Default constructor.
        /// </summary>
        public FIRectangularPatternCreationRequestForSurface(FreewayDocument gcDocument, FreewayComponent gcComponent, bool preview)
            : base(gcDocument, gcComponent, preview)
        {
            bool needDestroyInCatch = true;
            try
            {
				// Not using SMI to record for surfaces
                SetSMIManagedHistory(false);
                
                mSurfaceBodies = new List<TagIdType>();
                mEmptyBodiesForOccurences = null;
                needDestroyInCatch = false;
			}
            finally
            {
                if (needDestroyInCatch)
                {
                    // Constructor failed, make sure we cleanup.
                    base.Dispose(true);
                }
            }
		}

		private void FreeManagedStuff()
		{
		}

		private void FreeUnmanagedStuff()
		{
		}

        public override void ResetAllParameters()
        {
            base.ResetAllParameters();
            // The base constructor calls this override before the field initialisers in this
            // constructor run, so mSurfaceBodies can still be null here.
            if(mSurfaceBodies!=null)
                mSurfaceBodies.Clear();
        }

        /// <summary>
        /// Both lists are stored by reference, not copied, so later changes the caller makes are
        /// seen by this request.
        /// </summary>
        public void SetEmptyBodies(List<TagIdType> emptyBodiesId, List<FreewayBody> emptyBodies)
		{			
            mEmptyBodiesForOccurences = emptyBodiesId;
            mEmptyFreewayBodiesForOccurences = emptyBodies;
		}

		/// <summary>
		/// Implements the Dispose method.
		/// </summary>        
		protected override void Dispose(
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool b)
		{
			// Both dispose paths end in the base dispose with the same flag, because the local
			// free methods have nothing to release.
			if (b)
			{
				try
				{
					FreeManagedStuff();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
					FreeUnmanagedStuff();
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}		
	}
}
