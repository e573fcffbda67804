/*
 * Describes how X and Y coordinates are stored: as Double, Float or Integer. The separate X and Y
 * precisions matter to IsValid only for Integer. The default constructor leaves Type at Double and
 * both precisions at 0.0.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace PriveRo.SyvotroPlus.PlugIns.Solvers.LasPointConversion.Base
{
    public class CoordinateStorageParametersNet
    {
        public bool IsValid()
        {
            bool isInteger = Type == StorageType.Integer;
            bool xPrecisionNotPositive = XPrecision <= 0.0;
            bool yPrecisionNotPositive = YPrecision <= 0.0;
            // && binds tighter than ||, so this reads as "not Integer, or both precisions
            // positive". For example, Integer with X 0.01 and Y 0.0 is invalid.
            return !isInteger || !xPrecisionNotPositive && !yPrecisionNotPositive;
        }

        public CoordinateStorageParametersNet(CoordinateStorageParametersNet.StorageType type, double xPrecision,
            double yPrecision)
        {
            Type = type;
            XPrecision = xPrecision;
            YPrecision = yPrecision;
        }

        public CoordinateStorageParametersNet()
        {
        }

        public CoordinateStorageParametersNet(CoordinateStorageParametersNet.StorageType type)
        {
            Type = type;
            XPrecision = 0.0;
            YPrecision = 0.0;
        }

        public CoordinateStorageParametersNet.StorageType Type { get; set; }

        public double XPrecision { get; set; }

        public double YPrecision { get; set; }

        /// <summary>
        /// The separate XML type name keeps this enum from clashing with the attribute class's
        /// StorageType.
        /// </summary>
        [XmlType(TypeName = "CoordinateStorageParametersNet.StorageType")]
        public enum StorageType
        {
            [Description("Double (Original)")]
            Double = 0,
            [Description("Float")]
            Float = 1,
            [Description("Integer")]
            Integer = 2,
        }
    }
}
