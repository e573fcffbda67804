/*
 * Holds the inputs and results of copying one face: the source body tag, face tag and FreewayBody,
 * plus fields for the copied body, face and FreewayBody. The three setters replace the source
 * fields after construction. The two getters return the copied body and face tags as they are
 * currently stored.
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
	public class FICopyFaceRequest : FIBodyCreationRequest
	{
		protected TagIdType mSourceBodyId;
		protected TagIdType mSourceFaceId;
		protected FreewayBody mSourceFreewayBody;
		protected TagIdType mCopiedBodyId;
		protected TagIdType mCopiedFaceId;
		protected FreewayBody mCopiedFreewayBody;

		public FICopyFaceRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, TagIdType soureBodyId, TagIdType soureFaceId, FreewayBody srcFreewayBody, bool bForPreview)
			: base(gcDocument, gcComponent, bForPreview)
		{
			// An exception here disposes the base with true and is then rethrown.
			try
			{
				mSourceBodyId = soureBodyId;
				mSourceFaceId = soureFaceId;
				mSourceFreewayBody = srcFreewayBody;
			}
			catch
			{
				base.Dispose(true);
				throw;
			}
		}

		public void SetSourceBodyID(TagIdType soureBodyId)
		{
			mSourceBodyId = soureBodyId;
		}

		public void SetSourceBody(FreewayBody srcFreewayBody)
		{
			mSourceFreewayBody = srcFreewayBody;
		}

		public void SetSourceFaceID(TagIdType soureFaceId)
		{
			mSourceFaceId = soureFaceId;
		}

		public TagIdType GetCopiedBodyId()
		{
			return mCopiedBodyId;
		}

		public TagIdType GetCopiedFaceId()
		{
			return mCopiedFaceId;
		}
	}
}
