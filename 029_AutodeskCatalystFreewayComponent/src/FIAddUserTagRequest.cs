/*
 * Attaches a name/value user tag to a geometric entity found through a tag identifier, and reports
 * the outcome through a status object. A caller builds the request, calls SetTagData, then calls
 * Execute, which reads the stored fields. Execute tries to resolve the tag to a body and falls
 * back to a face. It then adds the tag and records an OK info code, or records a
 * non-supported-entity error when both lookups fail.
 */
using Autodesk.Catalyst.Components.Body;
using Autodesk.Catalyst.Components.Core;
using Autodesk.Catalyst.Components.Interfaces;
using Autodesk.Catalyst.Components.Model;

using Autodesk.Catalyst.Components.Display;

using Autodesk.Catalyst.Freeway.PlugIns.Objects;

// Common file aliases
using FreewayComponent = Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayComponent;
using FreewayDocument = Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayDocument;
using FreewayStatus = Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayStatus;
using FreewayErrorCode = Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayErrorCode;
using FreewayInfoCode = Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayInfoCode;
using FreewayStatusCode = Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayStatusCode;

using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Properties;


using Autodesk.Catalyst.Freeway.Components.FIBodyUtil;
using Autodesk.Catalyst.Freeway.Components.FITag;


using Autodesk.Catalyst.Freeway.Components.FIRequests;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    public class FIAddUserTagRequest : FIRequest
    {
        private string mTagName;
        private string mTagValue;

        /// <summary>
        /// Identifies the target entity; it keeps its default value until SetTagData runs, so
        /// Execute before SetTagData looks up that default.
        /// </summary>
        private Autodesk.Catalyst.Freeway.Components.FITag.TagIdType mpEntityTag;

        public FIAddUserTagRequest(Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayDocument gcDocument,
            Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayComponent gcComponent, bool bForPreview)
            :
            base(gcDocument, gcComponent, bForPreview)
        {
        }

        /// <summary>
        /// Stores the values without validating them; a second call replaces all three.
        /// </summary>
        public void SetTagData(Autodesk.Catalyst.Freeway.Components.FITag.TagIdType pEntityTag, string tagname, string tagValue)
        {
            mpEntityTag = pEntityTag;
            mTagName = tagname;
            mTagValue = tagValue;
        }

        public unsafe override void Execute(ref FreewayStatus status)
        {
            unsafe
            {
                ENTITY* pBody = null;
                FreewayErrorCode errorCode;
                FreewayInfoCode infoCode;
                FreewayInfoCode statusCode = null;

                infoCode = null;
                errorCode = null;
                pBody = null;

                // A null result means the tag did not resolve to a body, so the face lookup below
                // gets a chance.
                pBody = (ENTITY*)FITagUtil. FIGetBodyFromTag(mpEntityTag);

                if (pBody == null)
                {
                    // if we could not find a body or loop for the UNIQUE_ID, we should check if we can find a face
                    pBody = (ENTITY*)FITagUtil.FIGetFaceFromTag(mpEntityTag);
                }

                statusCode = null;

                // The pointer here may be a body or a face; passing it as void* lets FIAddUserTag
                // take either.
                if (pBody != null)
                {
                    {
                        FITagUtil.FIAddUserTag((void*)pBody, mTagName, mTagValue);


                        infoCode = new FreewayInfoCode(FreewayStatusCodes.FWY_INFO_OK);

                        status.AddStatusCode(infoCode);
                    }
                }
                else
                {

                    // The failure is recorded on the status instead of thrown, so callers must
                    // inspect the status to tell success from failure.
                    errorCode = new FreewayErrorCode(FreewayStatusCodes.FWY_ERROR_TAG_NON_SUPP_ENTITY);
                    status.AddStatusCode(errorCode);
                }
            }
        }

        #region Disposal

        private void ReleaseDotNetResources() {}

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool p)
        {
            if (p)
            {
                // The finally block makes sure base.Dispose(true) still runs if releasing this
                // object's own resources throws.
                try
                {
                    ReleaseDotNetResources();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
        #endregion
    }
}
