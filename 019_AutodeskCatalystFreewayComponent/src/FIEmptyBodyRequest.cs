#region

using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Freeway.Components.ComponentUtility;
using Autodesk.Catalyst.Freeway.Components.FIAssemblyUtil;
using Autodesk.Catalyst.Freeway.Components.FIBodyUtil;
using Autodesk.Catalyst.Freeway.Components.FIEntityTracking;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.Components.FIUtility;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Properties;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

#endregion

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{

    //! Tracks the data for a freeform edit session
    public class FIEmptyBodyRequest : FIBodyCreationRequest
    {
        /// <summary>
        /// Stays null until Execute runs.
        /// </summary>
        protected Components.FITag.TagIdType mBodyId;
        //! Constructor
        public FIEmptyBodyRequest(PlugIns.Objects.FreewayDocument gcDocument,
            PlugIns.Objects.FreewayComponent gcComponent,
            bool bForPreview)
            : base(gcDocument, gcComponent, bForPreview)
        {
            {
                try
                {
                    mBodyId = null;
                }
                catch
                {
                    // Dispose before the exception unwinds the stack so that promoted-to-stack 
                    // objects still live at their constructor are destructed.
                    base.Dispose(true);
                    throw;
                }
            }
        }
        //! Execute command for this request. May be called one or more times in the forward or reverse direction.
        public override void Execute(ref PlugIns.Objects.FreewayStatus status)
        {
            // A new empty body is made on each run, and this field keeps only the latest tag.
            Components.FITag.TagIdType emptyBodyTag = FIBodyUtility.MakeEmptyBody(this.GetFreewayDocument().FINameTagDatabase);

            mBodyId = emptyBodyTag;
            AddBody(emptyBodyTag);
        }

        //! This function gets the empty body from the class. 
        public Components.FITag.TagIdType GetEmptyBody()
        {
            return mBodyId;
        }
    }
}
