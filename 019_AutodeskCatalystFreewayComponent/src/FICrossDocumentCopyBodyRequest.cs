/*
 * Copies a body from another document into this one, reusing the same-document request's fields
 * and CopyPattern. Execute passes the source document's Cookie, the source body tag, and this
 * document's name-tag database and Cookie to FIBodyUtility.MakeCopyBodyAcrossDocument. It then
 * stores and registers the result exactly as the base Execute does, so CopyPattern can read
 * mCopiedBodyId afterwards.
 */
using Autodesk.Catalyst.Freeway.Components.FIUtility;

using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.Components.FITransaction;
using Autodesk.Catalyst.Freeway.Components.FIBodyUtil;
using Autodesk.Catalyst.Freeway.Components.FIModeling;

using Autodesk.Catalyst.Freeway.Components.FIAssemblyUtil;


namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
	public class FICrossDocumentCopyBodyRequest : FICopyBodyRequest
	{
		protected FreewayDocument mSourceDocument;

		public FICrossDocumentCopyBodyRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, TagIdType soureBodyId, FreewayBody srcFreewayBody, FreewayDocument gcSourceDocument, bool bForPreview)
			: base(gcDocument, gcComponent, soureBodyId, srcFreewayBody, bForPreview)
		{
			try
			{
				mSourceDocument = gcSourceDocument;
			}
			catch
			{
				base.Dispose(true);
				throw;
			}
		}

		public override void Execute(ref FreewayStatus status)
		{
			TagIdType copiedBodyId = FIBodyUtility.MakeCopyBodyAcrossDocument(mSourceDocument.Cookie, mSourceBodyId, GetFreewayDocument().FINameTagDatabase, GetFreewayDocument().Cookie);
			mCopiedBodyId = copiedBodyId;
			AddBody(copiedBodyId);
		}
	}
}
