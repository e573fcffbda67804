/*
 * Pairs an attribute-array header with its values held as an untyped Array.
 */
using System;
using System.Runtime.Serialization;

namespace PriveRo.Syvotro.Core.SdeBridge
{
    /// <summary>
    /// Структура атрибутивного массива в  CLI-сборке
    /// </summary>
    [DataContract]
    [KnownType(typeof(double[]))]
    [KnownType(typeof(bool[]))]
    [KnownType(typeof(DateTime[]))]
    [KnownType(typeof(byte[]))]
    [KnownType(typeof(short[]))]
    [KnownType(typeof(int[]))]
    [KnownType(typeof(long[]))]
    [KnownType(typeof(float[]))]
    public class SemanticArrayNet
    {
        [DataMember]
        public SemanticArrayHeaderNet SemanticArrayHeader;

        /// <summary>
        /// Declared as Array, so the serializer can only read back the element types in the
        /// KnownType list above: double, bool, DateTime, byte, short, int, long and float arrays.
        /// </summary>
        [DataMember]
        public Array SemanticArray;

        public SemanticArrayNet()
        {
            SemanticArrayHeader = null;
            SemanticArray = null;
        }
    }
}
