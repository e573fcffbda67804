/*
 * Makes a rename of a browser object undoable. The constructor only stores the object and both
 * names and applies neither of them. Undo writes the old name and Redo writes the new one. When
 * the renamed object is the model object behind the browser's top assembly node, the document's
 * editable name and its display name are changed to match, provided the document itself implements
 * IFreewayBrowserObject. Both paths end by firing an object-modified event so the browser node
 * shows the current name.
 */
using System;
using System.Xml.Serialization;

// Catalyst References
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Core;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Model;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.Body;
using Autodesk.Catalyst.Components.Body.Objects;
using AcComponents = Autodesk.Catalyst.Components.Framework;

// Freeway References
using Autodesk.Catalyst.Freeway.Components.FITransaction;
using Autodesk.Catalyst.Freeway.Components.ComponentUtility;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using FreewayInterfaces = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.Events;
using Autodesk.Catalyst.Freeway.Components.Browser.PlugIn;

namespace Autodesk.Catalyst.Freeway.Components.ComponentRequests
{
    public class RenameObjectTransaction : FreewayTransaction
    {
        private FreewayInterfaces.IFreewayBrowserObject mObj;
        private string mOldName = "";
        private string mNewName = "";

        public RenameObjectTransaction(FreewayDocument doc, string oldName, string newName, FreewayInterfaces.IFreewayBrowserObject obj) : base(doc, false)
        {
            mOldName = oldName;
            mNewName = newName;
            mObj = obj;
        }

        /// <summary>
        /// Mirrors Redo step for step, using mOldName in place of mNewName.
        /// </summary>
        public override void Undo()
        {
            // Rename the object
            mObj.FreewayEditableName = mOldName;

            // If the top component of the browser matches the renamed object, update the document name
            if (FreewayBrowserPlugIn.BrowserManager.GetBrowserControlFor(FreewayDoc).AssemblyTree.TopComponent.ModelObject.Object == mObj )
            {
                // If the document is not a browser object, only the object itself is renamed, even
                // when it is the top component.
                FreewayInterfaces.IFreewayBrowserObject browserObj = Document as FreewayInterfaces.IFreewayBrowserObject;
                if (browserObj != null)
                {
                    browserObj.FreewayEditableName = mOldName;
                    // The display name is changed together with the editable name so the two stay
                    // the same.
                    FreewayDoc.DocDisplayName = mOldName;
                }
            }

            // Tell the browser the node has changed
            ObjectEvents.FireObjectModifiedEvent(Document, mObj, null);
        }

        public override void Redo()
        {
            // Rename the object
            mObj.FreewayEditableName = mNewName;

            // If the top component of the browser matches the renamed object, update the document name
            if (FreewayBrowserPlugIn.BrowserManager.GetBrowserControlFor(FreewayDoc).AssemblyTree.TopComponent.ModelObject.Object == mObj)
            {
                FreewayInterfaces.IFreewayBrowserObject browserObj = Document as FreewayInterfaces.IFreewayBrowserObject;
                if (browserObj != null)
                {
                    browserObj.FreewayEditableName = mNewName;
                    FreewayDoc.DocDisplayName = mNewName;
                }
            }

            // Tell the browser the node has changed
            ObjectEvents.FireObjectModifiedEvent(Document, mObj, null);
        }

        /// <summary>
        /// A fixed value, the same one the isolate transaction returns.
        /// </summary>
        public override uint Size
        {
            get
            {
                return 100;
            }
        }
    }
}
