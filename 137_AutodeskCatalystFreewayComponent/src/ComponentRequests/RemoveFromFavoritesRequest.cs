/*
 * Removes objects from a favorites folder and, unless told not to, creates a
 * RemoveFromFavoritesTransaction over the same list and folder; that transaction's Undo adds the
 * objects back and its Redo removes them again.
 */
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

using System;
using System.Collections.Generic;

namespace Autodesk.Catalyst.Freeway.Components.ComponentRequests
{
    public class RemoveFromFavoritesRequest : BaseComponentRequest
    {
        #region Private members
        private FreewayFavorites mFolder;
        private List<PathedObject> mObjsToRemove;
        /// <summary>
        /// Defaults to true and is reset to true at the end of each Execute, so setting it false
        /// suppresses the undo transaction for the next execution only.
        /// </summary>
        private bool mbKeepUndoTransaction = true;
        #endregion // Private members
        #region Constructor
        public RemoveFromFavoritesRequest(FreewayDocument fwDoc, FreewayFavorites folder, List<PathedObject> objsToRemove)
            : base(fwDoc)
        {
            mFolder = folder;
			mObjsToRemove = objsToRemove;
        }
        #endregion // Constructor
        #region public properties
		public bool KeepUndoTransaction
		{
			set { mbKeepUndoTransaction = value; }
		}
        #endregion // public properties
        #region public methods
        public override void Execute(ref FreewayStatus status)
        {
            foreach (PathedObject po in mObjsToRemove)
            {
                // Each object is cast to IFreewayBrowserObject before the folder removes it.
                mFolder.Remove(po.Object as IFreewayBrowserObject);
            }

            if (mbKeepUndoTransaction)
            {
                RemoveFromFavoritesTransaction transaction = new RemoveFromFavoritesTransaction(FreewayDocument, mObjsToRemove, mFolder);
            }
            
			mbKeepUndoTransaction = true;
        }
        #endregion // public methods
    }
}
