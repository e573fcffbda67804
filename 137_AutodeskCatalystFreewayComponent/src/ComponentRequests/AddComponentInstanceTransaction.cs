using System;
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.ComponentRequests
{
    /// <summary>
    /// Undo and redo step for a new component instance: the instance in its parent component and
    /// the occurrence paths it adds to the document with their drawing block references (the
    /// drawing changes themselves are undone by the drawing transaction recorded after this one).
    /// </summary>
    public class AddComponentInstanceTransaction : FreewayTransaction
    {
        private ComponentInstance mInstance;
        private ComponentDefinition mParent;
        private List<FreewayOccurrencePath> mOccurrencePaths;
        /// <summary>
        /// Index-aligned with mOccurrencePaths: the block reference handle of each occurrence.
        /// </summary>
        private List<ulong> mBlockReferences;

        public AddComponentInstanceTransaction(FreewayDocument document, ComponentInstance instance,
            List<FreewayOccurrencePath> occurrencePaths, List<ulong> blockReferences)
            : base(document, false)
        {
            mInstance = instance;
            mParent = instance.Parent;
            mOccurrencePaths = occurrencePaths;
            mBlockReferences = blockReferences;
        }

        public override void Undo()
        {
            FreewayDocument doc = base.Document as FreewayDocument;
            foreach (FreewayOccurrencePath path in mOccurrencePaths)
            {
                doc.RemoveOccurrencePath(path);
            }
            mParent.ReferencedComponentInstances.Remove(mInstance);
        }

        public override void Redo()
        {
            FreewayDocument doc = base.Document as FreewayDocument;
            mParent.ReferencedComponentInstances.Add(mInstance);
            for (int i = 0; i < mOccurrencePaths.Count; i++)
            {
                doc.AddOccurrencePath(mOccurrencePaths[i], mBlockReferences[i]);
            }
        }

        public override UInt32 Size
        {
            get
            {
                return 100;
            }
        }
    }
}
