/*
 * Copies a body within one document, then rebuilds pattern features against that copy. Execute
 * makes the copy through FIBodyUtility, stores its tag in mCopiedBodyId and registers it with the
 * base request through AddBody. CopyPattern reads mCopiedBodyId to find the copied faces of each
 * feature, so Execute must run first. CopyPattern recurses into nested patterns and fills one
 * shared featureIDMap from old to new feature ids across the whole tree.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.Catalyst.Freeway.Components.FIUtility;

using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.Components.FITransaction;
using Autodesk.Catalyst.Freeway.Components.FIBodyUtil;
using Autodesk.Catalyst.Freeway.Components.FIModeling;

using Autodesk.Catalyst.Freeway.Components.FIAssemblyUtil;


namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
	public class FICopyBodyRequest : FIBodyCreationRequest
	{
		protected TagIdType mSourceBodyId;
		protected FreewayBody mSourceFreewayBody;
		protected TagIdType mCopiedBodyId;

		public FICopyBodyRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, TagIdType soureBodyId, FreewayBody srcFreewayBody, bool bForPreview)
			: base(gcDocument, gcComponent, bForPreview)
		{
			// If an assignment throws, the base request is disposed with true before the exception
			// is rethrown.
			try
			{
				mSourceBodyId = soureBodyId;
				mSourceFreewayBody = srcFreewayBody;
			}
			catch
			{
				base.Dispose(true);
				throw;
			}
		}

		public override void Execute(ref FreewayStatus status)
		{
			TagIdType copiedBodyId = FIBodyUtility.MakeCopyBody(GetFreewayDocument().FINameTagDatabase, mSourceBodyId);
			mCopiedBodyId = copiedBodyId;
			AddBody(copiedBodyId);
		}

		public TagIdType GetCopiedBodyId()
		{
			return mCopiedBodyId;
		}

		protected unsafe void CopyPattern(FreewayPatternFeature gcPattern, FreewayPatternFeature gcNewPattern, Dictionary<int, int> featureIDMap)
		{
			FreewayComponent gcComponent = GetFreewayComponent();
			// The target pattern starts with no occurrences, and each one is rebuilt below from
			// the source pattern's occurrences.
			gcNewPattern.OccurrenceDictionary.Clear();
			int featureId = gcNewPattern.FeatureId;

			foreach (FreewayPatternOccurrence gcOccurrence in gcPattern.Occurrences)
			{
				FreewayPatternOccurrence gcNewOccurrence = new FreewayPatternOccurrence(gcNewPattern);
				gcNewOccurrence.OccurrenceId = gcOccurrence.OccurrenceId;
				gcNewOccurrence.OccurrenceName = gcOccurrence.OccurrenceName;

				foreach (FreewayFeature gcFeature in gcOccurrence.Features)
				{
					FreewayFeature gcNewFeature = gcFeature.Clone();
					gcNewFeature.Component = gcComponent;
					// New ids count up from the new pattern's own id. With a new pattern id of 10
					// and two features in the first occurrence, they get 11 and 12. Dictionary.Add
					// throws if the same source feature id is mapped twice.
					featureId = featureId + 1;
					gcNewFeature.FeatureId = featureId;
					gcNewFeature.Parent = gcNewPattern;
					gcNewFeature.ExternalName = null;
					gcNewOccurrence.AddFeature(gcNewFeature);
					featureIDMap.Add(gcFeature.FeatureId, gcNewFeature.FeatureId);

					gcNewFeature.Faces.Clear();
					// Faces are taken from the copied body, looked up by the source feature's id.
					foreach (TagIdType faceId in FIModelingUtil.GetFeatureFacesFromBody(gcFeature.FeatureId, mCopiedBodyId))
					{
						gcNewFeature.Faces.Add(faceId);
					}

					FreewayPatternFeature gcNewChildPattern = gcNewFeature as FreewayPatternFeature;
					if (gcNewChildPattern != null)
					{
						CopyPattern(gcFeature as FreewayPatternFeature, gcNewChildPattern, featureIDMap);
						// The recursive call numbers its own features from the child pattern's id,
						// so the counter is reset from the component's CurFeatureId before the
						// next feature. The nested features reach the component before the child
						// pattern itself is added.
						featureId = gcComponent.CurFeatureId + 1;
					}

					gcComponent.AddFeature(gcNewFeature);
					mFeatureTransaction.SetFeatureAdded(gcNewFeature);
				}

				// A pattern face joins this occurrence when its pattern attribute for the source
				// pattern names this occurrence; the Contains check keeps faces from being added
				// twice.
				foreach (TagIdType faceId in gcNewPattern.Faces)
				{
					if (Module1.GetFaceOccurrenceId((FACE*)FITagUtil.FIGetFaceFromTag(faceId), gcPattern.FeatureId) == gcNewOccurrence.OccurrenceId
						&& !gcNewOccurrence.Faces.Contains(faceId))
					{
						gcNewOccurrence.AddFaceToFaceSet(faceId);
					}
				}

				gcNewPattern.AddOccurrence(gcNewOccurrence);
			}
		}
	}
}
