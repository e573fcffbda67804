/*
 * Describes a legend of LegendWidth by LegendHeight, with the check-box placement values CheckX,
 * CheckY, CheckHeight and CheckCount, a LegendList of flags and the styles to show.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PriveRo.Syvotro.Core.SdeBridge
{
    [DataContract]
    public class LegendParameters
    {
        [DataMember]
        public Int32 LegendWidth;

        [DataMember]
        public Int32 LegendHeight;

        [DataMember]
        public Int32 CheckX;

        [DataMember]
        public Int32 CheckY;

        [DataMember]
        public Int32 CheckHeight;

        [DataMember]
        public Int32 CheckCount;

        [DataMember]
        public Boolean[] LegendList;

        [DataMember]
        public List<BaseStyleNet> Styles;

        /// <summary>
        /// Keeps the caller's flag array rather than a copy; Styles always starts as an empty list
        /// for the caller to fill.
        /// </summary>
        public LegendParameters(Int32 legendWidth, Int32 legendHeight, Int32 checkX, Int32 checkY, Int32 checkHeight, Int32 checkCount, Boolean[] legendList)
        {
            LegendWidth = legendWidth;
            LegendHeight = legendHeight;
            CheckX = checkX;
            CheckY = checkY;
            CheckHeight = checkHeight;
            CheckCount = checkCount;
            LegendList = legendList;
            Styles = new List<BaseStyleNet>();
        }
    }
}
