using System.Collections.Generic;

using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.ComponentRequests
{
    /// <summary>
    /// Unisolate comp undo/Redo transaction class
    /// </summary>
    public class UnIsolateComponentTransaction : FreewayTransaction
    {
        private List<object> mObjectsToggled;

        /// <summary>
        /// Create unisolate transaction class
        /// </summary>
        /// <param name="doc"> instance of FreewayDocument class</param>
        /// <param name="objectsToggled">List of object whos visibility is toggled</param>
        public UnIsolateComponentTransaction(FreewayDocument doc, List<object> objectsToggled)
            : base(doc, false)
        {
            // The list is kept by reference, the same list the document held, so Undo can hand
            // that same list back to the document.
            mObjectsToggled = objectsToggled;
        }

        /// <summary>
        /// toggles the visibility of components 
        /// </summary>
        private void ToggleObjects()
        {
            // Visibility is toggled rather than set, so undo and redo both call this and each one
            // flips the objects back.
            if (mObjectsToggled != null)
            {
                foreach (object obj in mObjectsToggled)
                {
                    if (obj != null)
                    {
                        IFreewayBrowserObject browserObject = obj as IFreewayBrowserObject;
                        if (browserObject != null)
                        {
                            browserObject.ToggleVisibility();
                        }
                    }
                }
            }

            FreewayDocument doc = Document as FreewayDocument;
            // Clears the document's isolate list here; Undo then puts it back straight after this
            // call.
            doc.ObjectsToggledInIsolate = null;
        }

        /// <summary>
        /// Non static undo method for undo/redo manager. 
        /// </summary>
        public override void Undo()
        {
            this.ToggleObjects();

            FreewayDocument doc = Document as FreewayDocument;
            // Restoring the list puts the document back into the isolated state, so a later
            // unisolate can find these objects again.
            doc.ObjectsToggledInIsolate = mObjectsToggled;
        }

        /// <summary>
        /// Non static redo method for undo/redo manager.
        ///</summary>
        public override void Redo()
        {
            this.ToggleObjects();

            FreewayDocument doc = Document as FreewayDocument;
            doc.ObjectsToggledInIsolate = null;
        }

        public override uint Size
        {
            // Fixed size reported to the undo manager, whatever the number of toggled objects.
            get { return 100; }
        }
    }
}
