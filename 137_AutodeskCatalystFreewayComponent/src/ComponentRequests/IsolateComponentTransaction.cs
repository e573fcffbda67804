/*
 * Records an isolate operation as one undoable step. The objects had their visibility flipped
 * before this transaction was built, so the constructor only stores the list. Undo and Redo both
 * flip every entry again, which restores whichever state was not current. They differ only in what
 * they leave in the document's ObjectsToggledInIsolate: null after Undo, the list after Redo.
 */
using System;
using System.Collections.Generic;

// Freeway References
using Autodesk.Catalyst.Freeway.Components.FITransaction;
using Autodesk.Catalyst.Freeway.Components.Browser.PlugIn;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.Events;
using FreewayInterfaces = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;

namespace Autodesk.Catalyst.Freeway.Components.ComponentRequests
{
    public class IsolateComponentTransaction : FreewayTransaction
    {
        private List<Object> mObjectsToggled;

        public IsolateComponentTransaction(FreewayDocument doc, List<Object> objectsToggled) : base(doc, false)
        {
            // Only the reference is stored, so this is the same list the isolate request also
            // hands to the document.
            mObjectsToggled = objectsToggled;
        }

        private void ToggleObjects()
        {
            // ToggleVisibility the objects in the list
            foreach (Object obj in mObjectsToggled)
            {
                FreewayInterfaces.IFreewayBrowserObject browserObj = obj as FreewayInterfaces.IFreewayBrowserObject;
                // Entries that do not implement IFreewayBrowserObject are skipped and keep their
                // visibility.
                if (browserObj != null)
                {
                    browserObj.ToggleVisibility();
                }
            }

            // Update the document mObjectsToggledInIsolate
            // Keep a copy of the list in the document, need this to implement "ToggleIsolate"
            FreewayDocument doc = Document as FreewayDocument;
            doc.ObjectsToggledInIsolate = mObjectsToggled;
        }

        public override void Undo()
        {
            ToggleObjects();

            FreewayDocument doc = Document as FreewayDocument;
            // Overrides the list that ToggleObjects just stored, so after Undo the document holds
            // no isolate list.
            doc.ObjectsToggledInIsolate = null;
        }

        public override void Redo()
        {
            ToggleObjects();

            FreewayDocument doc = Document as FreewayDocument;
            doc.ObjectsToggledInIsolate = mObjectsToggled;
        }

        public override uint Size
        {
            get
            {
                return 100;
            }
        }
    }
}
