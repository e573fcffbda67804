/*
 * Undo/redo record for deleting a favorites folder: Undo adds the stored folder back into its
 * Parent and Redo removes it from that Parent again.
 */
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Display;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.Components.Browser;
using Autodesk.Catalyst.Freeway.Components.FITransaction;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    internal class FIDeleteFavoriteFolderTransaction : FIFreewayTransaction
    {
        private FreewayFavorites mFavoriteFolder;

        public FIDeleteFavoriteFolderTransaction(FreewayDocument gcDocument, FreewayFavorites fav) 
            : base(gcDocument, false)
        {
            try
            {
                this.mFavoriteFolder = fav;
            }
            catch
            {
                this.Dispose();
                throw;
            }
        }

        public override void Undo()
        {
            FreewayFavorites mFavoriteFolder = this.mFavoriteFolder;
            // No null check here, so the stored folder and its Parent must both be non-null when
            // Undo runs.
            mFavoriteFolder.Parent.Add(mFavoriteFolder);
        }

        public override void Redo()
        {
            FreewayFavorites mFavoriteFolder = this.mFavoriteFolder;
            // Uses the folder's own Parent, so that Parent must still be set after the earlier
            // removal.
            mFavoriteFolder.Parent.Remove(mFavoriteFolder);
        }
    }
}
