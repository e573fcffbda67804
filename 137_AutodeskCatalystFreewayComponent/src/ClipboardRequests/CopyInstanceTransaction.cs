using System;

using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.Utils;

namespace Autodesk.Catalyst.Freeway.Components.ClipboardRequests
{
    /// <summary>
    /// This is the information used to undo a copy instance operation
    /// </summary>
    public class CopyInstanceTransaction : FreewayTransaction
    {
        private ComponentInstance mNewInstance;
        private ComponentDefinition mPasteContainer;
        /// <summary>
        /// The component instance to which we will punt to if want to paste the copy after/before that
        /// </summary>
        private ComponentInstance mDropRefernceInstance = null;
        private int m_nCompBeforePaste;
        private int m_nCompAfterPaste;
        private int m_nCompInstanceCountBeforePaste;
        private int m_nCompInstanceCountAfterPaste;
        /// <summary>
        /// Describes the position type we need for pasting.
        /// Default is at the bottom of the list (None is treated as "Within"
        /// </summary>
        private BrowserUtil.DropPointPosition mDropPos = BrowserUtil.DropPointPosition.None;

        public CopyInstanceTransaction(FreewayDocument doc, ComponentDefinition pasteContainer, ComponentInstance newInstance, int nCompBeforePaste, int nCompAfterPaste, bool preview) : base (doc, preview)
        {
            mNewInstance = newInstance;
            mPasteContainer = pasteContainer;
            m_nCompBeforePaste = nCompBeforePaste;
            m_nCompAfterPaste = nCompAfterPaste;
            FreewayComponent component = newInstance.Child as FreewayComponent;
            // Assumes the component's count already includes the new instance, so the count before
            // the paste is one less.
            m_nCompInstanceCountAfterPaste = component.InstanceCount;
            m_nCompInstanceCountBeforePaste = component.InstanceCount - 1;
        }

        /// <summary>
        /// Constructor method for CopyintInstanceTransaction. This version is helpful if we want to paste the copied content after/before a component instance
        /// </summary>
        /// <param name="doc">freeway document we paste to</param>
        /// <param name="pasteContainer"> the component definition we're pasting the copied components to</param>
        /// <param name="newInstance">the instance which is copied to the pasteContainer</param>
        /// <param name="nCompBeforePaste">the count of comp instance in the target component definition before paste</param>
        /// <param name="nCompAfterPaste">the count of comp  instances in the target component definition after paste</param>
        /// <param name="preview">should we need preview or not. When copy/paste from commandDicision, "true" when the cursor is hovering over the browser, "false" when the we paste it to browser</param>
        /// <param name="pos">position value to determine if we paste the copied instance after the target instance below or before that</param>
        /// <param name="referenceInstance">component instance to which we punt and want to paste the copied contents after/before that</param>
        public CopyInstanceTransaction(FreewayDocument doc, ComponentDefinition pasteContainer, ComponentInstance newInstance, int nCompBeforePaste, int nCompAfterPaste, bool preview, BrowserUtil.DropPointPosition pos, ComponentInstance referenceInstance) : base(doc, preview)
        {
            mNewInstance = newInstance;
            mPasteContainer = pasteContainer;
            m_nCompBeforePaste = nCompBeforePaste;
            m_nCompAfterPaste = nCompAfterPaste;
            FreewayComponent component = newInstance.Child as FreewayComponent;
            m_nCompInstanceCountAfterPaste = component.InstanceCount;
            m_nCompInstanceCountBeforePaste = component.InstanceCount - 1;
            mDropPos = pos;
            mDropRefernceInstance = referenceInstance;
        }

        public override void Undo()
        {
            // Undo does not use the drop position; removing the instance is enough whatever place
            // it was inserted at.
            mPasteContainer.ReferencedComponentInstances.Remove(mNewInstance);
            FreewayDocument doc = base.Document as FreewayDocument;
            doc.ComponentCount = m_nCompBeforePaste;
            FreewayComponent component = mNewInstance.Child as FreewayComponent;
            component.InstanceCount = m_nCompInstanceCountBeforePaste;
        }

        public override void Redo()
        {
            switch(mDropPos)
            {
                // Within and None both append at the end of the container's list; the first
                // constructor always leaves the position at None.
                case BrowserUtil.DropPointPosition.Within:
                case BrowserUtil.DropPointPosition.None:
                    {
                        mPasteContainer.ReferencedComponentInstances.Add(mNewInstance);
                    }
                    break;
				
                case BrowserUtil.DropPointPosition.Before:
                    {
                        mPasteContainer.ReferencedComponentInstances.AddBefore(mNewInstance, mDropRefernceInstance);
                    }
                    break;

                case BrowserUtil.DropPointPosition.After:
                    {
                        mPasteContainer.ReferencedComponentInstances.AddAfter(mNewInstance, mDropRefernceInstance);
                    }
                    break;
            }            
            // The counts are set to the recorded values, not incremented, so repeated undo/redo
            // cannot drift.
            FreewayDocument doc = base.Document as FreewayDocument;
            doc.ComponentCount = m_nCompAfterPaste;
            FreewayComponent component = mNewInstance.Child as FreewayComponent;
            component.InstanceCount = m_nCompInstanceCountAfterPaste;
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
