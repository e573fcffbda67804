// Stand-in for the modeller's plug-in utilities: what a search by user tag looks for (a tag name and
// value, and up to two tag conditions joined by AND or OR). It keeps what it is given.
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Freeway.PlugIns.Utils
{
    public class FreewayTagSearchCriteria
    {
        public enum ComparisonOperator
        {
            Equal,
            NotEqual,
            LessThan,
            GreaterThan
        }

        public enum LogicalOprator
        {
            AND,
            OR
        }

        /// <summary>Which kind of face a search keeps (DontCare: any face).</summary>
        public enum FaceTypeCriteria
        {
            DontCare,
            Planar,
            Cylindrical,
            Conical,
            Spherical,
            Toroidal,
            Freeform
        }

        public FaceTypeCriteria FaceTypeSearchCriteria;

        public string TagName;
        public string TagValue;
        public string TagName1;
        public string TagName2;
        public string TagValueStr1;
        public string TagValueStr2;
        public bool bValidCheck1;
        public bool bValidCheck2;
        public ComparisonOperator ComparisonOperator1;
        public ComparisonOperator ComparisonOperator2;
        public LogicalOprator LogicalOperator;

        public double TagValue1 { get; private set; }
        public UnitType TagValueUnitType1 { get; private set; }
        public double TagValue2 { get; private set; }
        public UnitType TagValueUnitType2 { get; private set; }

        public FreewayTagSearchCriteria()
        {
        }

        /// <summary>A copy of the criteria (kept with the search folder, to search again on refresh).</summary>
        public FreewayTagSearchCriteria(FreewayTagSearchCriteria other)
        {
            TagName = other.TagName;
            TagValue = other.TagValue;
            TagName1 = other.TagName1;
            TagName2 = other.TagName2;
            TagValueStr1 = other.TagValueStr1;
            TagValueStr2 = other.TagValueStr2;
            bValidCheck1 = other.bValidCheck1;
            bValidCheck2 = other.bValidCheck2;
            ComparisonOperator1 = other.ComparisonOperator1;
            ComparisonOperator2 = other.ComparisonOperator2;
            LogicalOperator = other.LogicalOperator;
            SetTagValue1(other.TagValue1, other.TagValueUnitType1);
            SetTagValue2(other.TagValue2, other.TagValueUnitType2);
            FavoriteFolderName = other.FavoriteFolderName;
        }

        /// <summary>The name the folder of the results gets.</summary>
        public string FavoriteFolderName { get; set; }

        /// <summary>Whether there is something to search for: a tag name, or a first or second tag condition.</summary>
        public bool IsValidSearchCriteria()
        {
            return !string.IsNullOrEmpty(TagName) || !string.IsNullOrEmpty(TagName1) || !string.IsNullOrEmpty(TagName2);
        }

        public void SetTagValue1(double value, UnitType unitType)
        {
            TagValue1 = value;
            TagValueUnitType1 = unitType;
        }

        public void SetTagValue2(double value, UnitType unitType)
        {
            TagValue2 = value;
            TagValueUnitType2 = unitType;
        }
    }
}
