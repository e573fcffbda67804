/*
 * Undo and redo record for occurrence paths and block-reference handles registered on a document
 * during a paste. Undo removes each stored path, and Redo adds each path back with the handle at
 * the same index, so both lists must stay the same length and order. Size reports a fixed cost of
 * 100.
 */
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.Components.FIDwgUtility;

namespace Autodesk.Catalyst.Freeway.Components.ClipboardRequests
{
    public class UpdateOccPathHandleTransaction : FreewayTransaction
    {

        #region Constructors

        private ComponentInstance mNewInstance;
        private List<FreewayOccurrencePath> mOccurenceList;
        private List<ulong> mHandleList;

        /// <summary>
        /// The list objects themselves are kept, so later changes by the caller would show up here.
        /// </summary>
        public UpdateOccPathHandleTransaction(FreewayDocument doc, ComponentInstance newInstance, List<FreewayOccurrencePath> occList, List<ulong> handleList) : base(doc, false)
        {
            mNewInstance = newInstance;
            mOccurenceList = occList;
            mHandleList = handleList;
        }

        #endregion

        #region Method Tables

        #region Transaction methods

        /// <summary>
        /// Only the path registrations are removed; the stored handles stay so Redo can register
        /// them again.
        /// </summary>
        public override void Undo()
        {
            FreewayDocument doc = base.Document as FreewayDocument;
            for (int i = 0; i < mOccurenceList.Count; i++)
            {
                FreewayOccurrencePath occurencePath = mOccurenceList[i];
                doc.RemoveOccurrencePath(occurencePath);
            }
        }

        public override void Redo()
        {
            FreewayDocument doc = base.Document as FreewayDocument;

            for (int i = 0; i < mOccurenceList.Count; i++)
            {
                FreewayOccurrencePath occurencePath = mOccurenceList[i];

                // Paired by index, so a handle list shorter than the path list would throw here.
                ulong handle = mHandleList[i];
                doc.AddOccurrencePath(occurencePath, handle);
            }
        }

        public override uint Size
        {
            get
            {
                // Fixed value, whatever the number of paths stored.
                return 100;
            }
        }

        #endregion

        #endregion

    }
}
