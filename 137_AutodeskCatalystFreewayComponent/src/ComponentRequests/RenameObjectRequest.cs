using System;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Freeway.Components.Browser.PlugIn;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.ComponentRequests
{
    /// <summary>
    /// This request is triggered by changes to freeway objects names.  The target, which comes in as a PathedObject, is
    /// cast to the correct object type and then renamed.
    /// </summary>
    public class RenameObjectRequest : BaseComponentRequest
    {
        #region Private data members
        private PathedObject mTarget;
        private string mNewName = "";
        #endregion

        /// <summary>
        /// Constructor for the RenameObjectRequest.  Takes a freeway document, a pathed object and a new name as arguments.
        /// This request is triggered by changes to freeway objects names.  The target, which comes in as a PathedObject, is
        /// cast to the correct object type and then renamed.
        /// </summary>
        public RenameObjectRequest(FreewayDocument fwDoc, PathedObject target, string newname) :
            base(fwDoc)
        {
            mTarget = target;
            mNewName = newname;
        }

        #region BaseRequest Members

        /// <summary>
        /// Rename the Freeway object.  The target, which comes in as a PathedObject, is
        /// cast to the correct object type and then renamed.
        /// </summary>
        /// <param name="status">Freeway Status</param>
        public override void Execute(ref FreewayStatus status)
        {
            // The cast throws if the target is not a TypedPathedObject<object, object>. Targets
            // that are not browser objects are silently ignored.
            IFreewayBrowserObject fwBrObj = ((TypedPathedObject<object, object>)mTarget).Object as IFreewayBrowserObject;
            if (fwBrObj != null)
            {
                string originalName = fwBrObj.FreewayEditableName;
                // The name changes before the transaction is created, so the transaction records
                // the old and new names of an edit already made.
                fwBrObj.FreewayEditableName = mNewName;

                new RenameObjectTransaction(this.FreewayDocument, originalName, mNewName, fwBrObj);

                // Project manager root is FreewayDocument, however, it inherits IFreewayBrowserObject.
                // Therefore project renaming needs to be handled differently.
                if (((TypedPathedObject<object, object>)FreewayBrowserPlugIn.BrowserManager.GetBrowserControlFor(FreewayDocument).AssemblyTree.TopComponent.ModelObject).Object == fwBrObj)
                {
                    IFreewayBrowserObject fwDocument = this.FreewayDocument;
                    if (fwDocument != null)
                    {
                        fwDocument.FreewayEditableName = mNewName;
                        FreewayDocument.DocDisplayName=mNewName;
                    }
                }
            }      
        }
        #endregion
    }
}
