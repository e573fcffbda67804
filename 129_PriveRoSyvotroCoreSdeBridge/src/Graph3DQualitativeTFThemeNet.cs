/*
 * Holds the serialised settings of a qualitative 3D graph theme fed by one external table: the
 * table, its field numbers and file name, plus the method and colour for drawing other arcs.
 */
using PriveRo.Syvotro.Core.SpatialAPI;
using System.Runtime.Serialization;
using System.Drawing;

namespace PriveRo.Syvotro.Core.SdeBridge
{
    [DataContract]
    public class Graph3DQualitativeTFThemeNet : ThemeNet
    {
        [DataMember]
        public int ExternalTable;
        [DataMember]
        public int ExternalTableFieldId;
        [DataMember]
        public int ExternalTableFieldValue;
        [DataMember]
        public string ExternalTableFileName;
        [DataMember]
        public byte OtherArcsDepictionMethod;
        [DataMember]
        public Color OtherArcsColor;

        /// <summary>
        /// -1 marks the table and fields as unassigned; other arcs default to method 0 and black.
        /// </summary>
        public Graph3DQualitativeTFThemeNet()
        {
            this.ExternalTable = -1;
            this.ExternalTableFieldId = -1;
            this.ExternalTableFieldValue = -1;
            this.ExternalTableFileName = string.Empty;
            this.OtherArcsDepictionMethod = 0;
            System.Drawing.Color colorBlack = System.Drawing.Color.Black;
            this.OtherArcsColor = colorBlack;
        }
    }
}
