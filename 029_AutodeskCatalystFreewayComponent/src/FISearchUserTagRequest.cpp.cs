/*
 * Searches a component's bodies and faces for entities whose user tags, or for faces also their
 * feature tags, meet criteria stored by one of the SetTagData overloads, and collects the tags of
 * the matching entities. Each overload calls ResetData first, then stores tag names, values and
 * operators together with a search type, and CompareValues switches on that search type. Execute
 * sets mpEntityToSearch for each body and then for each of its faces, and calls PerformTagSearch.
 * PerformTagSearch resets the two condition flags and passes each user tag name/value pair to
 * CompareValues until one reports a match. Condition-list searches read hole and fillet sizes from
 * the entity's feature tag and convert them from inches to the document's display unit before
 * comparing.
 */
namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
	using System;
	using System.Collections.Generic;
	using System.Runtime.InteropServices;

	using Autodesk.Catalyst.Freeway.Components.FIBodyUtil;
	using Autodesk.Catalyst.Freeway.Components.FITag;
	using Autodesk.Catalyst.Freeway.UI.Controls.Common.Properties;

	using Units = Autodesk.Catalyst.Components.Framework.Objects.Units;
	using FreewayDocument = Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayDocument;
	using FreewayComponent = Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayComponent;
	using FreewayBody = Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayBody;
	using FreewayProviderInformationForFace = Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayProviderInformationForFace;
	using FreewayStatus = Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayStatus;
	using FreewayInfoCode = Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayInfoCode;
	using Face = Autodesk.Catalyst.Components.Body.Objects.Face;
	using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Properties;

	public partial class FISearchUserTagRequest : FIRequest
	{
		/// <summary>
		/// The list is created before ResetData runs because ResetData calls Clear on it. If any
		/// step throws, the object is disposed and the exception is rethrown, so a half-built
		/// request is not left holding resources.
		/// </summary>
		unsafe public FISearchUserTagRequest(
			FreewayDocument gcDocument,
			FreewayComponent gcComponent,
			[MarshalAs(UnmanagedType.U1)] bool bForPreview)
			: base(gcDocument, gcComponent, bForPreview)
		{
			try
			{
				mResultEntityTagList = new List<TagIdType>();
				mConditions = null;
				mpEntityToSearch = null;

				// Common Reset
				this.ResetData();
			}
			catch
			{
				this.Dispose(true);
				throw;
			}
		}

		/// <summary>
		/// Every SetTagData overload calls this first, so fields set by an earlier search do not
		/// leak into the new one. The defaults are the TagName search type, AND and Equal.
		/// </summary>
		public void ResetData()
		{
			mSearchFolderName = "Search Folder";
			mTagName1 = null;
			mTagName2 = null;
			mTagValue1 = 0;
			mTagValue2 = 0;
			mTagValueStr1 = null;
			mTagValueStr2 = null;
			mLogicalOperator = FILogicalOperator.AND;
			mComparisonOperator1 = FIConditionalOperator.Equal;
			mComparisonOperator2 = FIConditionalOperator.Equal;
			mResultEntityTagList.Clear();
			// mConditions holds the list reference the caller passed to SetTagData, so this Clear
			// also empties the caller's own list before the field is dropped.
			if (this.mConditions != null)
			{
				mConditions.Clear();
				mConditions = null;
			}
			mSearchType = FISearchTagType.TagName;
		}

		/// <summary>
		/// The list is kept by reference, not copied. Each entry's int is mapped through
		/// LogicalOperatorEnum later, where 2 means OR and any other value means AND.
		/// </summary>
		public void SetTagData(List<KeyValuePair<List<FISearchCondition>, int>> conditions)
		{
			this.ResetData();
			// This assignment must come after ResetData, which nulls mConditions.
			mConditions = conditions;
			mSearchType = FISearchTagType.Conditions;
		}

		/// <summary>
		/// The search type comes from which string values are empty. Example: tagValueStr1 is null
		/// and tagValueStr2 is "x", which gives NameValueOperatorLogicalNameStringOperator, so the
		/// first tag is tested against mTagValue1 and the second against mTagValueStr2.
		/// </summary>
		public void SetTagData(
			string tagName1,
			int ComparisonOperator1,       double tagValue1,
			string tagValueStr1,      int logicalOperator,
			string tagName2,          int ComparisonOperator2,
			double tagValue2,         string tagValueStr2)
		{
			this.ResetData();

			mTagName1 = tagName1;
			mTagValue1 = tagValue1;
			mTagValueStr1 = tagValueStr1;
			mComparisonOperator1 = this.ConditionalOperatorEnum(ComparisonOperator1);
			mLogicalOperator = this.LogicalOperatorEnum(logicalOperator);

			mTagName2 = tagName2;
			mTagValue2 = tagValue2;
			mTagValueStr2 = tagValueStr2;
			mComparisonOperator2 = this.ConditionalOperatorEnum(ComparisonOperator2);
			
			if (string.IsNullOrEmpty(mTagValueStr1))
			{
				if (string.IsNullOrEmpty(mTagValueStr2))
				{
					mSearchType = FISearchTagType.NameValueOperatorLogicalNameValueOperator;
				}
				else
				{
					mSearchType = FISearchTagType.NameValueOperatorLogicalNameStringOperator; 
				}
			}
			else
			{
				if (string.IsNullOrEmpty(mTagValueStr2))
				{
					mSearchType = FISearchTagType.NameStringOperatorLogicalNameValueOperator; 
				}
				else
				{
					mSearchType = FISearchTagType.NameStringOperatorLogicalNameStringOperator; 
				}
			}
		}

		/// <summary>
		/// This overload sets a condition on the first tag only; the second tag has to exist by
		/// name. An empty tagValueStr1 selects the numeric-value variant.
		/// </summary>
		public void SetTagData(
			string tagName1,
			int ComparisonOperator1,       double tagValue1,
			string tagValueStr1,     int logicalOperator,
			string tagName2)
		{
			this.ResetData();

			mTagName1 = tagName1;
			mTagValue1 = tagValue1;
			mTagValueStr1 = tagValueStr1;
			mComparisonOperator1 = this.ConditionalOperatorEnum(ComparisonOperator1);

			mLogicalOperator = this.LogicalOperatorEnum(logicalOperator);
			mTagName2 = tagName2;

			if (string.IsNullOrEmpty(mTagValueStr1))
			{
				mSearchType = FISearchTagType.NameValueOperatorLogicalName; 
			}
			else
			{
				mSearchType = FISearchTagType.NameStringOperatorLogicalName; 
			}
		}

		/// <summary>
		/// This is the mirror of the previous overload: the first tag only has to exist by name,
		/// and the second carries the comparison.
		/// </summary>
		public void SetTagData(
			string tagName1,  int logicalOperator,        string tagName2,
			int ComparisonOperator2,       double tagValue2,
			string tagValueStr2)
		{
			this.ResetData();

			mTagName1 = tagName1;
			mLogicalOperator = this.LogicalOperatorEnum(logicalOperator);

			mTagName2 = tagName2;
			mTagValue2 = tagValue2;
			mTagValueStr2 = tagValueStr2;
			mComparisonOperator2 = this.ConditionalOperatorEnum(ComparisonOperator2);

			if (string.IsNullOrEmpty(mTagValueStr2))
			{
				mSearchType = FISearchTagType.NameLogicalNameValueOperator;
			}
			else
			{
				mSearchType = FISearchTagType.NameLogicalNameStringOperator;  
			}
		}

		/// <summary>
		/// Two name-only tests joined by the logical operator. With AND, both names must appear
		/// among one entity's user tags.
		/// </summary>
		public void SetTagData(string tagName1, int logicalOperator, string tagName2)
		{
			this.ResetData();

			mTagName1 = tagName1;
			mLogicalOperator = this.LogicalOperatorEnum(logicalOperator);

			mTagName2 = tagName2;

			mSearchType = FISearchTagType.NameLogicalName;  
		}

		/// <summary>
		/// The logicalOperator argument is mapped by ConditionalOperatorEnum and stored as the
		/// first comparison operator, not as the logical operator.
		/// </summary>
		public void SetTagData(string tagName, int logicalOperator, double tagValue, string tagValueStr)
		{
			this.ResetData();

			mTagName1 = tagName;
			mTagValue1 = tagValue;
			mTagValueStr1 = tagValueStr;
			mComparisonOperator1 = this.ConditionalOperatorEnum(logicalOperator);

			if (string.IsNullOrEmpty(mTagValueStr1))
			{
				mSearchType = FISearchTagType.NameValueOperator;  
			}
			else
			{
				mSearchType = FISearchTagType.NameStringOperator;  
			}
		}

		/// <summary>
		/// The Value search type makes CompareValues call CheckStrings directly, so no comparison
		/// operator is applied.
		/// </summary>
		public void SetTagData(string tagName, string tagValue)
		{
			this.ResetData();

			mTagName1 = tagName;
			mTagValueStr1 = tagValue;

			mSearchType = FISearchTagType.Value; 
		}

		/// <summary>
		/// In CompareValues, Keyword and TagName take the same branch, a plain name equality
		/// against mTagName1.
		/// </summary>
		public void SetTagData(string tagName, [MarshalAs(UnmanagedType.U1)] bool bKeyword)
		{
			this.ResetData();

			mTagName1 = tagName;
			
			if (bKeyword)
			{
				mSearchType = FISearchTagType.Keyword;  
			}
			else
			{
				mSearchType = FISearchTagType.TagName;  
			}
		}

		/// <summary>
		/// This returns the live list, which the next Execute or SetTagData call clears.
		/// </summary>
		public List<TagIdType> GetSearchResult()
		{
			return mResultEntityTagList;
		}

		/// <summary>
		/// This holds "Search Folder" after ResetData; CheckKewordFeatureTag changes it when a
		/// feature type matches.
		/// </summary>
		public string GetSearchFolderName()
		{
			return mSearchFolderName;
		}

		/// <summary>
		/// Searches the component's bodies and their faces: each entity the name manager finds for
		/// a tag is checked against the tag data set before (the faces also by their feature tag),
		/// and the tags of the matches make the result.
		/// </summary>
		unsafe public override void Execute(ref FreewayStatus status)
		{
			// The result list is cleared first, so each Execute reports only the matches of this
			// run.
			mResultEntityTagList.Clear();
			FreewayComponent gcComponent = this.GetFreewayComponent();
			if (gcComponent != null)
			{
				foreach (object item in gcComponent.Bodies)
				{
					FreewayBody gcBody = item as FreewayBody;
					// Items that are not FreewayBody objects, and bodies with no Tag, are skipped.
					if (gcBody == null || gcBody.Tag == null)
					{
						continue;
					}
					// The entity is stored in a field as well as passed as an argument, because
					// ProcessAllConditions reads it from the field.
					mpEntityToSearch = (ENTITY*)FITagUtil.FIGetBodyFromTag(gcBody.Tag);
					if (mpEntityToSearch != null)
					{
						// Bodies pass false, so a body is matched by its user tags only; faces
						// pass true and can also match by their feature tag.
						this.PerformTagSearch(mpEntityToSearch, false);
					}
					foreach (Face gcFace in gcBody.Faces)
					{
						FreewayProviderInformationForFace gcFaceInfo = gcFace.ProviderInformation as FreewayProviderInformationForFace;
						if (gcFaceInfo == null || gcFaceInfo.mFaceID == null)
						{
							continue;
						}
						mpEntityToSearch = (ENTITY*)FITagUtil.FIGetFaceFromTag(gcFaceInfo.mFaceID);
						if (mpEntityToSearch != null)
						{
							this.PerformTagSearch(mpEntityToSearch, true);
						}
					}
				}
				// The pointer is cleared after the walk so that no native entity stays referenced
				// between runs.
				mpEntityToSearch = null;
			}
			// The OK code is added even when the component is null or nothing matched.
			status.AddStatusCode(new FreewayInfoCode(FreewayStatusCodes.FWY_INFO_OK));
		}

		/// <summary>
		/// Each call adds at most one entry to the result list: the entity's tag, added once no
		/// matter how many of its user tags matched.
		/// </summary>
		unsafe private void PerformTagSearch(ENTITY* pEntity, [MarshalAs(UnmanagedType.U1)] bool bFeatTag)
		{
			bool bFound = false;
			// The flags are reset for each entity, because CompareValues builds two-condition
			// results from them across the tags of one entity.
			mbFirstCondition = false;
			mbSecondCondition = false;

			Dictionary<string, List<string>> allUserTagData = new Dictionary<string, List<string>>();

			// The dictionary is filled with each tag name mapped to its list of values.
			FITagUtil.FIGetUserTags(pEntity, allUserTagData);

			// If the model has user tags
			if (allUserTagData.Count > 0)
			{
				bFound = this.CheckUserTag(allUserTagData);
			}

			// Check feature tag
			if(bFeatTag && !bFound)
			{
				// The feature tag is checked only for faces, and only when no user tag matched.
				bFound = this.CheckFeatureTag(pEntity);
			}

			// And finally add into the search result list
			if (bFound)
			{
				TagIdType tagId = FITagUtil.FIGetEntityTag(pEntity);
				mResultEntityTagList.Add(tagId);
			}
		}

		/// <summary>
		/// This returns at the first name/value pair for which CompareValues reports true. Later
		/// pairs can still change the shared condition flags before that happens.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		private bool CheckUserTag(Dictionary<string, List<string>> allUserTagData)
		{
			foreach (var tagKeys in allUserTagData)
			{
				foreach (var tagName in tagKeys.Value)
				{
					if (this.CompareValues(tagKeys.Key, tagName))  // Test tag values
					{
						return true;
					}
				}
			}	
			return false;
		}

		/// <summary>
		/// Only NotEqual changes the result, by inverting what CheckStrings returns. Every other
		/// operator leaves the CheckStrings result unchanged.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		private bool CheckValues(string str, string refString, FIConditionalOperator conditionalOperator)
		{
			bool bResult = this.CheckStrings(str, refString);
			if (conditionalOperator == FIConditionalOperator.NotEqual)
			{
				bResult = bResult ? false : true;
			}
			return bResult;
		}

		/// <summary>
		/// Single-condition types return true from inside the switch. Two-condition types only set
		/// mbFirstCondition or mbSecondCondition, and these stay set for the rest of the entity's
		/// tags. Example with NameLogicalName, names "A" and "B", and AND: tag A sets the first
		/// flag and the call returns false; tag B then sets the second flag and the call returns
		/// true.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		private bool CompareValues(string tagName, string tagValue)
		{
			switch (mSearchType)
			{
				case FISearchTagType.Keyword:
				// Keyword matches by tag name here in the same way as TagName.
				case FISearchTagType.TagName:
				{
					if (tagName == mTagName1)
					{
						return true;
					}
				}
					break;
				// Each flag is tested before it is set, so a flag that is already true stays true
				// and its check is not repeated.
				case FISearchTagType.NameLogicalName:  
				{
					if (tagName == mTagName1
						&& !mbFirstCondition)
					{
						mbFirstCondition = true;
					}

					if (tagName == mTagName2					
						&& !mbSecondCondition)
					{
						mbSecondCondition = true;
					}
				}
				break;
				case FISearchTagType.NameValueOperator:  
				{
					if (tagName == mTagName1)
					{
						bool bResult = this.CheckValues(tagValue, mTagValue1, this.mComparisonOperator1);
						if (bResult)
						{
							return true;
						}
					}
				}
				break;
				case FISearchTagType.NameLogicalNameValueOperator:  
				{
					if (tagName == mTagName1					
						&& !mbFirstCondition)
					{
						mbFirstCondition = true;
					}

					if (tagName == mTagName2						
						&& !mbSecondCondition)
					{
						bool bResult = this.CheckValues(tagValue, mTagValue2, this.mComparisonOperator2);

						if (bResult)
						{
							mbSecondCondition = true;
						}
					}
				}
				break;
				case FISearchTagType.NameValueOperatorLogicalName:  
				{
					if (tagName == mTagName1 && !mbFirstCondition)
					{
						bool bResult = this.CheckValues(tagValue, mTagValue1, this.mComparisonOperator1);
						if (bResult)
						{
							mbFirstCondition = true;
						}
					}

					if (tagName == mTagName2					
						&& !mbSecondCondition)
					{
						mbSecondCondition = true;
					}
				}
				break;
				case FISearchTagType.Value:  
				{
					if (tagName == mTagName1 && this.CheckStrings(tagValue, mTagValueStr1))
					{
						return true;
					}
				}
					break;
				case FISearchTagType.NameStringOperator:  
				{
					if (tagName == mTagName1
						&& this.CheckValues(tagValue, mTagValueStr1, this.mComparisonOperator1))
					{
						return true;
					}
				}
				break;
				case FISearchTagType.NameStringOperatorLogicalName:  
				{
					if (tagName == mTagName1
						&& this.CheckValues(tagValue, mTagValueStr1, this.mComparisonOperator1)
						&& !mbFirstCondition)
					{
						mbFirstCondition = true;
					}

					if (tagName == mTagName2					
						&& !mbSecondCondition)
					{
						mbSecondCondition = true;
					}
				}
				break;
				case FISearchTagType.NameLogicalNameStringOperator:  
				{
					if (tagName == mTagName1						
						&& !mbFirstCondition)
					{
						mbFirstCondition = true;
					}

					if (tagName == mTagName2						
						&& this.CheckValues(tagValue, mTagValueStr2, this.mComparisonOperator2)
						&& !mbSecondCondition)
					{
						mbSecondCondition = true;
					}
				}
				break;
				case FISearchTagType.NameValueOperatorLogicalNameValueOperator:  
				{
					if (tagName == mTagName1 && !mbFirstCondition)
					{
						bool bResult = this.CheckValues(tagValue, mTagValue1, this.mComparisonOperator1);
						if (bResult)
						{
							mbFirstCondition = true;
						}
					}

					if (tagName == mTagName2 && !mbSecondCondition)
					{
						bool bResult = this.CheckValues(tagValue, mTagValue2, this.mComparisonOperator2);
						if (bResult)
						{
							mbSecondCondition = true;
						}
					}
				}
				break;
				case FISearchTagType.NameStringOperatorLogicalNameStringOperator:  
				{
					if (tagName == mTagName1
						&& this.CheckValues(tagValue, mTagValueStr1, this.mComparisonOperator1)
						&& !mbFirstCondition)
					{
						mbFirstCondition = true;
					}

					if (tagName == mTagName2
						&& this.CheckValues(tagValue, mTagValueStr2, this.mComparisonOperator2)
						&& !mbSecondCondition)
					{
						mbSecondCondition = true;
					}
				}
				break;
				case FISearchTagType.NameStringOperatorLogicalNameValueOperator:  
				{
					if (tagName == mTagName1
						&& this.CheckValues(tagValue, mTagValueStr1, this.mComparisonOperator1)
						&& !mbFirstCondition)
					{
						mbFirstCondition = true;
					}

					if (tagName == mTagName2					
						&& !mbSecondCondition)
					{
						bool bResult = this.CheckValues(tagValue, mTagValue2, this.mComparisonOperator2);

						if (bResult)
						{
							mbSecondCondition = true;
						}
					}
				}
				break;
				case FISearchTagType.NameValueOperatorLogicalNameStringOperator:  
				{
					if (tagName == mTagName1 && !mbFirstCondition)
					{
						bool bResult = this.CheckValues(tagValue, mTagValue1, this.mComparisonOperator1);

						if (bResult)
						{
							mbFirstCondition = true;
						}
					}

					if (tagName == mTagName2	
						&& this.CheckValues(tagValue, mTagValueStr2, this.mComparisonOperator2)
						&& !mbSecondCondition)
					{
						mbSecondCondition = true;
					}
				}
				break;
				// Condition-list searches skip the shared flags and return the result of the
				// condition list directly.
				case FISearchTagType.Conditions:  
				{
					return PrcoessConditions(tagName, tagValue);
				}
			}

			// For Two Condition
			if (IsSecondConditionExist())
			{
				// A logical operator other than AND or OR cannot occur here, because
				// LogicalOperatorEnum maps unknown values to AND.
				if (mLogicalOperator == FILogicalOperator.AND
					&& mbFirstCondition
					&& mbSecondCondition)
				{
					return true;
				}
				else if (mLogicalOperator == FILogicalOperator.OR)
				{
					if (mbFirstCondition || mbSecondCondition)
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// The input is taken to be in inches and converted to the document's length display unit.
		/// The number is returned as a string, so CheckValues can compare it with the condition
		/// text.
		/// </summary>
		private string ConvertLengthToDocUnit(double input)
		{
            Units aUnit = new Units(((Autodesk.Catalyst.Components.Framework.Objects.Document)base.GetFreewayDocument()).Units);
			string szString = Convert.ToString(aUnit.ConvertLengthUnit(input, Autodesk.Catalyst.Components.Framework.Objects.LengthUnit.Inch, aUnit.LengthDisplayUnit));
			return szString;
		}

		/// <summary>
		/// The input is taken to be in revolutions and converted to the document's angle display
		/// unit.
		/// </summary>
		private string ConvertAngleToDocUnit(double input)
		{
            Units aUnit = new Units(((Autodesk.Catalyst.Components.Framework.Objects.Document)base.GetFreewayDocument()).Units);
            string szString = Convert.ToString(aUnit.ConvertAngleUnit(input, Autodesk.Catalyst.Components.Framework.Objects.AngleUnit.Rev, aUnit.AngleDisplayUnit));
			return szString;
		}

		/// <summary>
		/// Values outside 1 to 6, including 0 and negative numbers, fall back to Equal. Example: 2
		/// gives NotEqual and 7 gives Equal.
		/// </summary>
		private FIConditionalOperator ConditionalOperatorEnum(int enumIndex)
		{
			switch (enumIndex)
			{
				case 1:
					return FIConditionalOperator.Equal;
				case 2:
					return FIConditionalOperator.NotEqual;
				case 3:
					return FIConditionalOperator.GreaterThan;
				case 4:
					return FIConditionalOperator.LessThan;
				case 5:
					return FIConditionalOperator.GreaterThanEqual;
				case 6:
					return FIConditionalOperator.LessThanEqual;
				default:
					return FIConditionalOperator.Equal;
			}
		}		

		/// <summary>
		/// Only 2 yields OR; 1 and every other value yield AND.
		/// </summary>
		private FILogicalOperator LogicalOperatorEnum(int enumIndex)
		{
			switch (enumIndex)
			{
				case 1:
					return FILogicalOperator.AND;
				case 2:
					return FILogicalOperator.OR;
				default:
					return FILogicalOperator.AND;
			}
		}

		/// <summary>
		/// Values outside 1 to 4 fall back to Tan.
		/// </summary>
		private FIFaceTypeSearchParam FaceTypeSearchParamEnum(int enumIndex)
		{
			switch (enumIndex)
			{
				case 1:
					return FIFaceTypeSearchParam.Tan;
				case 2:
					return FIFaceTypeSearchParam.Conv;
				case 3:
					return FIFaceTypeSearchParam.Conc;
				case 4:
					return FIFaceTypeSearchParam.All;
				default:
					return FIFaceTypeSearchParam.Tan;
			}
		}

		/// <summary>
		/// These are the nine search types that set the two condition flags. The single-condition
		/// types and Conditions return their result inside the CompareValues switch.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		private bool IsSecondConditionExist()
		{
			if (mSearchType == FISearchTagType.NameLogicalName
				|| mSearchType == FISearchTagType.NameValueOperatorLogicalNameValueOperator
				|| mSearchType == FISearchTagType.NameStringOperatorLogicalNameStringOperator
				|| mSearchType == FISearchTagType.NameValueOperatorLogicalName
				|| mSearchType == FISearchTagType.NameStringOperatorLogicalName
				|| mSearchType == FISearchTagType.NameStringOperatorLogicalNameValueOperator
				|| mSearchType == FISearchTagType.NameValueOperatorLogicalNameStringOperator
				|| mSearchType == FISearchTagType.NameLogicalNameValueOperator
				|| mSearchType == FISearchTagType.NameLogicalNameStringOperator)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Groups are searched in order, and the first condition whose mTagName1 equals tagName
		/// decides the result. Later groups are not examined. If no condition names the tag, the
		/// result is false.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		private bool PrcoessConditions(string tagName, string tagValue)
		{
			foreach (var keyValuePair in mConditions)
			{
				foreach (FISearchCondition searchCondition in keyValuePair.Key)
				{
					if (searchCondition.mTagName1 == tagName)
					{
						// For an AND group, the result depends on the whole group tested against
						// the entity's feature tag rather than on tagValue. For an OR group, only
						// the one matching condition is tested against tagValue.
						if (FILogicalOperator.AND == this.LogicalOperatorEnum(keyValuePair.Value))
						{
							return this.ProcessAllConditions(tagName, tagValue, keyValuePair.Key);
						}
						else
						{
							return this.ProcessCondition(tagName, tagValue, searchCondition);
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Only hole features and constant-edge fillets can give true. Any other feature type, a
		/// missing feature tag or a null entity gives false.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe private bool ProcessAllConditions(
			string tagName,
			string tagValue,
			List<FISearchCondition> searchConditions)
		{
			if (mpEntityToSearch == null)
			{
				// No valid entity pointer, nothing matches
				return false;
			}

			// The feature tag is read from mpEntityToSearch, which Execute set before calling
			// PerformTagSearch.
			ATTRIB_FEAT_TAG* pFeatureTag = (ATTRIB_FEAT_TAG*)FITagUtil.FIGetFeatureTag(this.mpEntityToSearch);
			if (pFeatureTag != null)
			{
				string szFeatureType = new string(FIBodyUtility.GetFeatureType(pFeatureTag));
				if (szFeatureType.CompareTo("FREEWAY_HOLE") == 0)
				{
					ATTRIB_HOLE_FEAT_TAG* pSimpleHoleFeatureTag = (ATTRIB_HOLE_FEAT_TAG*)pFeatureTag;
					FeatureHoleTypeEnum iHoleType = FIBodyUtility.GetHoleType(pSimpleHoleFeatureTag);

					bool bHoleFound = this.ProcessSimpleHoleAllConditions(pSimpleHoleFeatureTag, searchConditions);// SimpleHole diameter and depth

					// Counterbore conditions are checked only after the simple-hole conditions
					// have passed, so both sets must hold for a counterbore hole.
					if (iHoleType == FeatureHoleTypeEnum.COUNTERBORE && bHoleFound)
					{
						ATTRIB_CBORE_HOLE_FEAT_TAG* pCBHoleFeatureTag = (ATTRIB_CBORE_HOLE_FEAT_TAG*)pFeatureTag;
						bHoleFound = this.ProcessCBHoleAllConditions(pCBHoleFeatureTag, searchConditions);// CB diameter and depth from feature tag
					}
					return bHoleFound;
				}
				else if (szFeatureType.CompareTo("FREEWAY_FILLET") == 0)
				{
					ATTRIB_FILLET_FEAT_TAG* pConstRadFilletFeatureTag = (ATTRIB_FILLET_FEAT_TAG*)pFeatureTag;

					ATTRIB_FILLET_FEAT_TAG.OperationEnum iType = FIBodyUtility.GetFilletType(pConstRadFilletFeatureTag);
					if (iType == ATTRIB_FILLET_FEAT_TAG.OperationEnum.CONSTANT_EDGE)
					{
						return this.ProcessConstRadiusFilletAllConditions(pConstRadFilletFeatureTag, searchConditions);
					}
				}
			}
			return false;
		}

		/// <summary>
		/// The same tagValue is tested against both reference values of the condition, each with
		/// its own operator, and the results are combined with the condition's logical operator.
		/// Example: logical operator 2 (OR), first test passes, second fails, so the result is
		/// true; with AND it would be false.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		private bool ProcessCondition(string tagName, string tagValue, FISearchCondition searchCondition)
		{
			bool bFirstCondition = false;
			bool bSecondCondition = false;

			if (!bFirstCondition && (this.CheckValues(tagValue, searchCondition.mTagValue1, this.ConditionalOperatorEnum(searchCondition.mComparisonOperator1))))
			{
				bFirstCondition = true;
			}

			if (!bSecondCondition && this.CheckValues(tagValue, searchCondition.mTagValue2, this.ConditionalOperatorEnum(searchCondition.mComparisonOperator2)))
			{
				bSecondCondition = true;
			}

			if (this.LogicalOperatorEnum(searchCondition.mLogicalOperator) == FILogicalOperator.AND
					&& bFirstCondition
					&& bSecondCondition)
			{
				return true;
			}
			else if (this.LogicalOperatorEnum(searchCondition.mLogicalOperator) == FILogicalOperator.OR)
			{
				if (bFirstCondition || bSecondCondition)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// A failed radius condition returns false at once. For a reblend fillet face, the first
		/// condition that reaches a convexity decision returns its result. Non-reblend faces and an
		/// empty condition list give false.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe private bool ProcessConstRadiusFilletAllConditions(
			ATTRIB_FILLET_FEAT_TAG* constFilletRadFeatureTag,
			List<FISearchCondition> searchConditions)
		{
			// The magnitude is compared against the conditions, while the signed value is kept for
			// the convexity test further down.
			double dblRadiusValue = FIBodyUtility.GetConstFilletRadius(constFilletRadFeatureTag);
			double dblSignedRadius = dblRadiusValue;

			if (dblRadiusValue < 0)
			{
				dblRadiusValue = -dblRadiusValue;
			}
	
			foreach (FISearchCondition searchCondition in searchConditions)
			{				
				// Conditions for other tag names skip the radius test but still go through the
				// convexity check below.
				if (searchCondition.mTagName1 == CommonRes.IDS_Tag_Fillet_Rad)
				{
					bool bFilletRadiusFound = this.ProcessCondition(searchCondition.mTagName1, this.ConvertLengthToDocUnit(dblRadiusValue), searchCondition);

					if(!bFilletRadiusFound)
					{
						return false;
					}
				}					

				// The entity tag is fetched again for each condition, and the face-type decision
				// is made inside the loop.
				TagIdType tagID	 = FITagUtil.FIGetEntityTag(this.mpEntityToSearch);

				if(tagID != null && FIBodyUtility.IsReblendFilletFace(tagID))
				{
					int blendFaceConvexity	= FIBodyUtility.GetReblendFaceConvexity(tagID);	

					if (blendFaceConvexity == 0)  
							// The blend face is neither convex nor concave, just ignore it.
					{
						return false;
					}
					else if (this.FaceTypeSearchParamEnum(searchCondition.mFaceTypeSearchParam)
						== FIFaceTypeSearchParam.All)  
							// The search parameter is set as "all" 
					{
						return true;
					}
					else if (blendFaceConvexity == -1)  
					//if the blend face is convex
					{
						// A positive radius accepts a convex face whatever face type was asked
						// for; the sign is taken from the radius as read, before it was made
						// positive above.
						if (this.FaceTypeSearchParamEnum(searchCondition.mFaceTypeSearchParam) == FIFaceTypeSearchParam.Conv
							// if the user search convex faces
							|| dblSignedRadius >0.0)  
							// A positive radius also counts as a convex blend face.
						{
							return true;
						}
					}
					else if (blendFaceConvexity == 1)  
						// if the blend face is concave
					{
						if (this.FaceTypeSearchParamEnum(searchCondition.mFaceTypeSearchParam) == FIFaceTypeSearchParam.Conc)
							// if the user search concave faces
						{
							return true;
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Every diameter and depth condition must hold. Conditions with other tag names are
		/// ignored, so an empty list, or one with no hole conditions, gives true.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe private bool ProcessSimpleHoleAllConditions(
			ATTRIB_HOLE_FEAT_TAG* simpleholeFeatureTag,
			List<FISearchCondition> searchConditions)
		{
			// Get Minor Diameter and Depth
			double dblHoleDiameter = FIBodyUtility.FHGetSimpleHoleMinorRadius(simpleholeFeatureTag);
			double dblHoleDepth = FIBodyUtility.GetSimpleHoleDepth(simpleholeFeatureTag);

			// Both values are converted from inches to the document's display unit before they are
			// compared as text.
			foreach (FISearchCondition searchCondition in searchConditions)
			{
				if (searchCondition.mTagName1 == CommonRes.IDS_Tag_Hole_Dia)
				{
					bool bHoleFound = this.ProcessCondition(searchCondition.mTagName1, this.ConvertLengthToDocUnit(dblHoleDiameter), searchCondition);

					if (!bHoleFound)
					{
						return false;
					}
				}
				else if (searchCondition.mTagName1 == CommonRes.IDS_Tag_Hole_Depth)
				{
					bool bHoleFound = this.ProcessCondition(searchCondition.mTagName1, this.ConvertLengthToDocUnit(dblHoleDepth), searchCondition);																
					if (!bHoleFound)
					{
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// This follows the same rules as the simple-hole check, using the counterbore face values
		/// and the counterbore tag names.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe private bool ProcessCBHoleAllConditions(
			ATTRIB_CBORE_HOLE_FEAT_TAG* cbholeFeatureTag,
			List<FISearchCondition> searchConditions)
		{

			// Get Minor Diameter and Depth
			double dblHoleDepth = FIBodyUtility.GetCBHoleFaceDepth(cbholeFeatureTag);
			double dblHoleDiameter = FIBodyUtility.FHGetCBHoleFaceMinorRadius(cbholeFeatureTag);

			foreach (FISearchCondition searchCondition in searchConditions)
			{
				if (searchCondition.mTagName1 == CommonRes.IDS_Tag_CB_Dia)
				{
					bool bHoleFound = this.ProcessCondition(searchCondition.mTagName1, this.ConvertLengthToDocUnit(dblHoleDiameter), searchCondition);

					if (!bHoleFound)
					{
						return false;
					}
				}
				else if (searchCondition.mTagName1 == CommonRes.IDS_Tag_CB_Depth)
				{
					bool bHoleFound = this.ProcessCondition(searchCondition.mTagName1, this.ConvertLengthToDocUnit(dblHoleDepth), searchCondition);

					if (!bHoleFound)
					{
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Unknown feature type names give an empty string rather than null.
		/// </summary>
		private string GetLocalizedString(string featureType)
		{
			int nIndex = featureType.Length;
			if (featureType.CompareTo("EXTRUDE") == 0)
				return CommonRes.IDS_EXTRUDE;
			else if (featureType.CompareTo("REVOLVE") == 0)
				return CommonRes.IDS_REVOLVE;
			else if (featureType.CompareTo("FILLET") == 0)
				return CommonRes.IDS_FILLET;
			else if (featureType.CompareTo("CHAMFER") == 0)
				return CommonRes.IDS_CHAMFER;
			else if (featureType.CompareTo("HOLE") == 0)
				return CommonRes.IDS_HOLE;
			else if (featureType.CompareTo("LOFT") == 0)
				return CommonRes.IDS_LOFT;
			else if (featureType.CompareTo("SWEEP") == 0)
				return CommonRes.IDS_SWEEP;
			else if (featureType.CompareTo("DRAFT") == 0)
				return CommonRes.IDS_DRAFT;
			else if (featureType.CompareTo("SHELL") == 0)
				return CommonRes.IDS_SHELL;
			else if (featureType.CompareTo("RECTANGULAR_PATTERN") == 0)
				return CommonRes.IDS_RECTANGULAR_PATTERN;
			else if (featureType.CompareTo("CIRCULAR_PATTERN") == 0)
				return CommonRes.IDS_CIRCULAR_PATTERN;
			else if (featureType.CompareTo("MIRROR_PATTERN") == 0)
				return CommonRes.IDS_MIRROR_PATTERN;
			else
				return string.Empty;
		}

		/// <summary>
		/// A null feature tag gives false. Otherwise the feature type name is localized and tested
		/// with CheckStrings against mTagName1.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe private bool CheckKewordFeatureTag(ATTRIB_FEAT_TAG* pFeatureTag)
		{
			string szFeatureType;
			if (pFeatureTag == null)
			{
				return false;
			}
			else
			{
				szFeatureType = new string(
                    FIBodyUtility.GetFeatureType(pFeatureTag));
				// The first eight characters are dropped. Example: "FREEWAY_HOLE" becomes "HOLE",
				// which GetLocalizedString maps to CommonRes.IDS_HOLE. A type name shorter than
				// eight characters makes Substring throw.
				szFeatureType = szFeatureType.Substring(8);
				string givenString = this.GetLocalizedString(szFeatureType);
				string refStr = mTagName1;
				bool bResult = this.CheckStrings(givenString, refStr);
				if (bResult)
				{
					// The folder name returned by GetSearchFolderName becomes the feature-type
					// prefix followed by the localized name.
					mSearchFolderName = CommonRes.IDS_FEATURE_TYPE + givenString;
				}
				return bResult;
			}
		}

		#region Private Fields

		/// <summary>
		/// The entity currently being searched. Execute sets it, ProcessAllConditions and the
		/// fillet check read it, and it is null outside Execute.
		/// </summary>
		unsafe private ENTITY* mpEntityToSearch;
		private string mTagName1;
		private string mTagName2;
		private double mTagValue1;
		private double mTagValue2;
		private string mTagValueStr1;
		private string mTagValueStr2;
		private string mSearchFolderName;
		private FISearchTagType mSearchType;
		private FIConditionalOperator mComparisonOperator1;
		private FIConditionalOperator mComparisonOperator2;
		private FILogicalOperator mLogicalOperator;
		/// <summary>
		/// This list is created once in the constructor and cleared, not replaced, by ResetData and
		/// Execute.
		/// </summary>
		private List<TagIdType> mResultEntityTagList;
		/// <summary>
		/// Each entry is a group of conditions paired with an int that LogicalOperatorEnum maps to
		/// AND or OR.
		/// </summary>
		private List<KeyValuePair<List<FISearchCondition>, int>> mConditions;
		/// <summary>
		/// These flags record which half of a two-condition search has matched for the current
		/// entity. PerformTagSearch resets them, and CompareValues sets them.
		/// </summary>
		private bool mbFirstCondition;
		private bool mbSecondCondition;

		#endregion
	}
}
