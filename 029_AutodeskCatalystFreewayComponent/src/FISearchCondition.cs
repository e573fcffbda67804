using Autodesk.Catalyst.Components.Interfaces;

using Autodesk.Catalyst.Freeway.Components.FIRequests;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    /// <summary>
    /// Search criteria for tag queries: two tag conditions joined by a logical operator, plus a
    /// face-type filter.
    /// </summary>
    public class FISearchCondition 
    {
        #region fields 
        public string mTagName1;
        /// <summary>
        /// Each condition carries both a numeric and a string value; which one is compared depends
        /// on how the condition is evaluated, not on this class.
        /// </summary>
        public double mTagValue1;
        public string mTagValueStr1;
        public int mComparisonOperator1;

        /// <summary>
        /// Joins condition 1 and condition 2, deciding whether both must hold.
        /// </summary>
        public int mLogicalOperator;

        public string mTagName2;
        public double mTagValue2;
        public string mTagValueStr2;
        public int mComparisonOperator2;
               
        /// <summary>
        /// Stays 0 unless SetFaceTypeSearchParam is called, since SetTagData does not touch it.
        /// </summary>
        public int mFaceTypeSearchParam;
        #endregion

        /// <summary>
        ///  Set the tag names and value for search condition
        ///  logical operator indicates if both conditions are to be satisfied 
        /// </summary>
        /// <param name="tagName1"></param>
        /// <param name="tagValue1"></param>
        /// <param name="logicalOperator"></param>
        public void SetTagData(string tagName1, int ComparisonOperator1, double tagValue1, string tagValueStr1, int logicalOperator, string tagName2, int ComparisonOperator2, double tagValue2, string tagValueStr2)
        {
            mTagName1 = tagName1;
            mTagValue1 = tagValue1;
            mTagValueStr1 = tagValueStr1;
            mComparisonOperator1 = ComparisonOperator1;

            mLogicalOperator = logicalOperator;

            mTagName2 = tagName2;
            mTagValue2 = tagValue2;
            mTagValueStr2 = tagValueStr2;

            mComparisonOperator2 = ComparisonOperator2;
        }
        
        /// <summary>
        /// set the face type property to search
        /// </summary>
        /// <param name="faceTypeSerachParam"></param>
        public void SetFaceTypeSearchParam(int faceTypeSerachParam)
        {
            mFaceTypeSearchParam = faceTypeSerachParam;
        }
    }
}
