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
