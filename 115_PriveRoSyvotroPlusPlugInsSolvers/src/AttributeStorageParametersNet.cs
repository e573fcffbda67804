/*
 * Describes how one point attribute is stored: a StorageType choice plus a precision that only the
 * Integer mode checks. IsValid rejects only an Integer setting whose precision is zero or
 * negative, and every other type passes whatever its precision.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace PriveRo.SyvotroPlus.PlugIns.Solvers.LasPointConversion.Base
{
    public class AttributeStorageParametersNet
    {
        public AttributeStorageParametersNet(AttributeStorageParametersNet.StorageType type, double precision)
        {
            Type = type;
            Precision = precision;
        }

        /// <summary>
        /// The parameterless form leaves Type at NotStored (enum value 0) and Precision at 0.0, and
        /// that state still passes IsValid.
        /// </summary>
        public AttributeStorageParametersNet()
        {
            
        }

        public AttributeStorageParametersNet(AttributeStorageParametersNet.StorageType type)
        {
            Type = type;
            Precision = 0.0;
        }
       public bool IsValid()
        {
            bool isInteger = Type == StorageType.Integer;
            bool precisionNotPositive = Precision <= 0.0;
            // Example: Integer with 0.01 is valid, Integer with 0.0 is not, and Float with 0.0 is
            // valid.
            return !isInteger || !precisionNotPositive;
        }

    

        public AttributeStorageParametersNet.StorageType Type { get; set; }

        public double Precision { get; set; }

        /// <summary>
        /// Gives the nested enum its own XML type name, kept distinct from the coordinate class's
        /// enum that is also named StorageType.
        /// </summary>
        [XmlType(TypeName = "AttributeStorageParametersNet.StorageType")]
        public enum StorageType
        {
            [Description("Not Stored")]
            NotStored = 0,
            [Description("Original")]
            Original = 1,
            [Description("Dictionary")]
            Dictionary = 2,
            [Description("Bitset")]
            Bitset = 3,
            [Description("Principal Value")]
            PrincipalValue = 4,
            [Description("Float")]
            Float = 5,
            [Description("Integer")]
            Integer = 6,
            [Description("Double")]
            Double = 7,
            [Description("Short")]
            Short = 8,
        }
    }
}
