/*
 * Dissolves pattern structure and revalidates the patterns involved. The constructor registers
 * every body of the component under the body ID from its provider information. SetFeature and
 * SetPatternOccurrence choose what is dissolved. ValidateAffectedFeatures then removes features,
 * records the changes in the component's feature transaction, and validates every pattern in the
 * tree containing the target, innermost first.
 */
using System.Collections.Generic;

using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.Components.FITransaction;
using Autodesk.Catalyst.Freeway.Components.FIModeling;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
	public class FIDisolvePatternRequest : FIMultiBodyModificationRequest
	{
		private FreewayPatternFeature mgcPattern;
		private FreewayPatternOccurrence mgcOccurrence;
		private FreewayFeature mgcFeature;
		private List<int> mgcAffectedFeatures;

		public FIDisolvePatternRequest(FreewayDocument gcDocument, FreewayComponent gcComponent)
			: base(gcDocument, gcComponent, false)
		{
			try
			{
				foreach (Autodesk.Catalyst.Components.Body.Objects.Body body in ((Autodesk.Catalyst.Components.Model.Objects.ComponentDefinition)gcComponent).Bodies)
				{
					FreewayBody gcBody = (FreewayBody)body;
					TagIdType bodyId = (gcBody.ProviderInformation as FreewayProviderInformationForBody).mBodyID;
					AddBody(bodyId, gcBody);
				}
				mgcPattern = null;
				mgcOccurrence = null;
			}
			catch
			{
				base.Dispose(true);
				throw;
			}
		}

		public override bool ValidateAffectedFeatures()
		{
			if (mgcFeature != null && mgcAffectedFeatures != null)
			{
				FreewayComponent gcComponent = mgcFeature.Component;
				FIFreewayFeatureTransaction featureTransaction = null;
				mgcFreewayFeatureTransactions.TryGetValue(gcComponent, out featureTransaction);

				// Inside a pattern, each affected feature is taken out of its occurrence, and its
				// faces are folded into that occurrence's face set. The parent pattern is recorded
				// as modified before and after the loop. A feature outside any pattern is simply
				// removed.
				FreewayPatternFeature gcParentPattern = mgcFeature.Parent as FreewayPatternFeature;
				if (gcParentPattern != null)
				{
					featureTransaction.SetFeatureModifiedBefore(gcParentPattern);
					foreach (int featureId in mgcAffectedFeatures)
					{
						FreewayFeature gcAffectedFeature = gcComponent.Features.GetFeatureFromId(featureId);
						FreewayPatternOccurrence gcOccurrence = gcParentPattern.GetChildFeatureOccurrence(gcAffectedFeature.FeatureId);
						gcOccurrence.RemoveFeature(gcAffectedFeature.FeatureId);
						gcOccurrence.AddFacesToFaceSet(gcAffectedFeature.Faces);
						gcComponent.Features.SetModified(gcParentPattern);
						gcComponent.Features.Remove(gcAffectedFeature);
						featureTransaction.SetFeatureRemoved(gcAffectedFeature);
					}
					featureTransaction.SetFeatureModifiedAfter(gcParentPattern);
				}
				else
				{
					gcComponent.Features.Remove(mgcFeature);
					featureTransaction.SetFeatureRemoved(mgcFeature);
				}
			}

			// The starting pattern comes from, in this order, the pattern given to SetFeature, the
			// occurrence's pattern, or the feature's parent. The loop below then climbs to the
			// topmost pattern.
			FreewayPatternFeature gcRootPattern = null;
			if (mgcPattern != null)
			{
				gcRootPattern = mgcPattern;
			}
			else if (mgcOccurrence != null)
			{
				gcRootPattern = mgcOccurrence.Pattern;
			}
			else if (mgcFeature.ParentId > 0)
			{
				gcRootPattern = (FreewayPatternFeature)mgcFeature.Parent;
			}

			if (gcRootPattern != null)
			{
				List<FreewayPatternFeature> gcPatterns = new List<FreewayPatternFeature>();
				while (gcRootPattern.Parent != null)
				{
					gcRootPattern = (FreewayPatternFeature)gcRootPattern.Parent;
				}
				// GetAffectedPatterns adds a pattern before recursing into the patterns in its
				// occurrences, so the list runs outermost first.
				GetAffectedPatterns(gcRootPattern, gcPatterns);

				// Move each pattern behind the patterns nested in it.
				for (int i = 0; i < gcPatterns.Count; i++)
				{
					FreewayPatternFeature gcPattern = gcPatterns[i];
					int patternId = gcPattern.FeatureId;
					for (int j = i + 1; j < gcPatterns.Count; j++)
					{
						FreewayFeature gcParent = gcPatterns[j].Parent;
						if (gcParent != null && gcParent.FeatureId == patternId)
						{
							gcPatterns.RemoveAt(i);
							gcPatterns.Add(gcPattern);
							i--;
							break;
						}
					}
				}

				// For A containing B containing C, the collected list starts as [A, B, C] and ends
				// as [C, B, A], so each pattern is validated only after the patterns nested in it.
				foreach (FreewayPatternFeature gcPattern in gcPatterns)
				{
					ValidateFeature(gcPattern.Component, gcPattern.FeatureId);
				}
			}
			// Always reports success.
			return true;
		}

		public void SetPatternOccurrence(FreewayPatternOccurrence gcPatternOccurrence)
		{
			mgcOccurrence = gcPatternOccurrence;
		}

		public void SetFeature(FreewayFeature gcFeature)
		{
			// A pattern feature selects the whole pattern, and any other feature is stored as the
			// single feature. Both fields can be set by separate calls.
			FreewayPatternFeature gcPattern = gcFeature as FreewayPatternFeature;
			if (gcPattern != null)
			{
				mgcPattern = gcPattern;
			}
			else
			{
				mgcFeature = gcFeature;
			}
		}

		private void GetAffectedPatterns(FreewayPatternFeature gcPattern, List<FreewayPatternFeature> affectedPatterns)
		{
			affectedPatterns.Add(gcPattern);
			foreach (FreewayPatternOccurrence gcOccurrence in gcPattern.Occurrences)
			{
				foreach (FreewayFeature gcFeature in gcOccurrence.Features)
				{
					FreewayPatternFeature gcChildPattern = gcFeature as FreewayPatternFeature;
					if (gcChildPattern != null)
					{
						GetAffectedPatterns(gcChildPattern, affectedPatterns);
					}
				}
			}
		}

		private unsafe void GetFaceList(List<TagIdType> gcFaces, ENTITY_LIST* faceList)
		{
			foreach (TagIdType faceId in gcFaces)
			{
				FACE* face = (FACE*)FITagUtil.FIGetFaceFromTag(faceId);
				Module1.IndexOfEntity(faceList, (ENTITY*)face);
			}
		}
	}
}
