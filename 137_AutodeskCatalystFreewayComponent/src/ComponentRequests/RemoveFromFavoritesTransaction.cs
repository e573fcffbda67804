using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Catalyst.Freeway.Components.ComponentRequests
{
    /// <summary>
    /// Remove from favorites transaction.
    /// </summary>
    public class RemoveFromFavoritesTransaction : FreewayTransaction
    {
        #region Private members
        private List<PathedObject> mListOfObjsToRemove;
        private FreewayFavorites mFolder;

        #endregion // Private members
        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="doc">Freeway document.</param>
        /// <param name="objsToRemove">objects removed from the folder</param>
        /// <param name="folder">favorites folder</param>
        public RemoveFromFavoritesTransaction(FreewayDocument doc, List<PathedObject> objsToRemove, FreewayFavorites folder)
            : base(doc, false)
        {
            mListOfObjsToRemove = objsToRemove;
            mFolder = folder;
        }

        #endregion // Constructor

        #region Public methods

        /// <summary>
        /// Undoes the transaction.
        /// </summary>
        public override void Undo()
        {
            // Undo adds the objects back to the same folder they were removed from.
            foreach (PathedObject po in mListOfObjsToRemove)
            {
                mFolder.Add(po.Object as IFreewayBrowserObject);
            }
        }

        /// <summary>
        /// Redoes the transaction.
        /// </summary>
        public override void Redo()
        {
            foreach (PathedObject po in mListOfObjsToRemove)
            {
                mFolder.Remove(po.Object as IFreewayBrowserObject);
            }
        }
        /// <summary>
        /// Gets the size of the undo/redo transaction.
        /// </summary>
        /// <value>The size</value>
        public override UInt32 Size
        {
            get
            {
                // A fixed size is reported, whatever the number of objects.
                return 100;
            }
        }
        #endregion // Public methods

    }
}
