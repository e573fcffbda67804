/*
 * Maps between a flat vertex index and a (part, index within part) pair for multi-part shapes,
 * given only the vertex count of each part in order. GetPartIndex walks the running sum forward to
 * split an index, and GetIndexByPart adds the earlier counts to join one. Out-of-range input
 * yields -1 in both directions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace PriveRo.Syvotro.Core.SdeBridge
{
    /// <summary>
    /// Класс ObjectPartsNet — класс для представления (поддержки) структуры геометрических
    /// объектов, состоящих из множества сегментов (PolyLine, Region и подобные) 
    /// </summary>
    [DataContract]
    public class ObjectPartsNet
    {
        /// <summary>
        /// Vertex count per part, in order; it is a private data member, so it still crosses
        /// serialization.
        /// </summary>
        [DataMember]
        private List<Int32> parts;

        /// <summary>
        /// A null list becomes empty; otherwise the caller's list is kept by reference, so later
        /// changes to it change the mapping.
        /// </summary>
        public ObjectPartsNet(List<Int32> parts)
        {
            if (null == parts)
            {
                this.parts = new List<int>();
            }
            else
            {
                this.parts = parts;
            }
        }

        public Int32 GetPartsCount()
        {
            return parts.Count;
        }

        /// <summary>
        /// Returns -1 for a part number outside 0..count-1 instead of throwing.
        /// </summary>
        public Int32 GetCountInPart(Int32 part)
        {
            Int32 result;
            if (0 <= part && part < parts.Count)
            {
                result = parts[part];
            }
            else
            {
                result = -1;
            }
            return result;
        }

        public void GetPartIndex(Int32 index, ref Int32 partIndex, ref Int32 indexInPart)
        {
            partIndex = -1;
            indexInPart = -1;

            // проверка на нонсенс  
            if (0 > index)
            {
                return;
            }

            Int32 sum = 0;
            Int32 currentPart = 0;

            // With counts [3, 2, 4], index 4 skips part 0 (sum 3) and falls in part 1 because 4 <
            // 5, giving part 1, position 1; an index of 9 or more leaves both outputs at -1.
            for (Int32 i = 0; i < parts.Count; i++)
            {
                currentPart = parts[i];
                if (index < sum + currentPart)
                {
                    partIndex = i;
                    indexInPart = index - sum;
                    return;
                }
                sum += currentPart;
            }
        }

        public void GetIndexByPart(Int32 partIndex, Int32 indexInPart, ref Int32 index)
        {
            index = -1;

            // вход в некорректные данные 
            if (0 > partIndex || partIndex >= parts.Count || 0 > indexInPart || indexInPart >= parts[partIndex])
            {
                return;
            }

            // Adds the counts of all earlier parts: part 2, position 1 in [3, 2, 4] gives 3 + 2 +
            // 1 = 6.
            Int32 offset = 0;
            for (Int32 i = 0; i < partIndex; i++)
            {
                offset += parts[i];
            }

            offset += indexInPart;
            index = offset;
        }
    }
}
