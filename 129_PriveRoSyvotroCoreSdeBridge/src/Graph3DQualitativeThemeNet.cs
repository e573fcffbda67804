/*
 * Holds the serialised settings of a qualitative 3D graph theme that can draw on two external
 * tables, each with its own field numbers and file name. It also holds a second thematic field,
 * the method and colour for other arcs, per-inflection visibility flags and inflection colours.
 * Both constructors give the same starting values: -1 for every table and field number, empty file
 * names, method 0 and black for other arcs, and an empty colour list.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using PriveRo.Syvotro.Core.SpatialAPI;
using System.Runtime.Serialization;
using System.Drawing;
using PriveRo.Syvotro.Core.GISCore;

namespace PriveRo.Syvotro.Core.SdeBridge
{
    [DataContract]
    public class Graph3DQualitativeThemeNet : ThemeNet
    {
        [DataMember]
        public int FirstExternalTable;
        [DataMember]
        public int FirstExternalTableFieldId;
        [DataMember]
        public int FirstExternalTableFieldValue;
        [DataMember]
        public string FirstExternalTableFileName;
        [DataMember]
        public int SecondExternalTable;
        [DataMember]
        public int SecondExternalTableFieldId;
        [DataMember]
        public int SecondExternalTableFieldValue;
        [DataMember]
        public int SecondThematicField;
        [DataMember]
        public string SecondExternalTableFileName;
        [DataMember]
        public byte OtherArcsDepictionMethod;
        [DataMember]
        public System.Drawing.Color OtherArcsColor;

        /// <summary>
        /// Neither constructor allocates this array, so it stays null until it is assigned or
        /// deserialized.
        /// </summary>
        [DataMember]
        public bool[] InflectionsVisibility;

        [DataMember]
        public List<System.Drawing.Color> ColorsInflections;

        /// <summary>
        /// Wraps a native qualitative graph theme; the tables and colours start unassigned as in
        /// the managed constructor.
        /// </summary>
        public unsafe Graph3DQualitativeThemeNet(Graph3DQualitativeTheme* graph3DQualitativeTheme)
            : base((Theme*)graph3DQualitativeTheme)
        {
            this.ColorsInflections = new List<System.Drawing.Color>();
            this.FirstExternalTable = -1;
            this.FirstExternalTableFieldId = -1;
            this.FirstExternalTableFieldValue = -1;
            this.SecondExternalTable = -1;
            this.SecondExternalTableFieldId = -1;
            this.SecondExternalTableFieldValue = -1;
            this.SecondThematicField = -1;
            this.FirstExternalTableFileName = string.Empty;
            this.SecondExternalTableFileName = string.Empty;
            this.OtherArcsDepictionMethod = 0;
            this.OtherArcsColor = System.Drawing.Color.Black;
        }

        /// <summary>
        /// Unlike the native constructor, this one also sets the inherited ThematicField to -1; the
        /// native one leaves that field to the base constructor.
        /// </summary>
        public Graph3DQualitativeThemeNet()
        {
            this.ColorsInflections = new List<System.Drawing.Color>();
            
            this.FirstExternalTable = -1;
            this.FirstExternalTableFieldId = -1;
            this.FirstExternalTableFieldValue = -1;
            this.ThematicField = -1;
            this.SecondExternalTable = -1;
            this.SecondExternalTableFieldId = -1;
            this.SecondExternalTableFieldValue = -1;
            this.SecondThematicField = -1;
            this.FirstExternalTableFileName = string.Empty;
            this.SecondExternalTableFileName = string.Empty;
            this.OtherArcsDepictionMethod = 0;
            System.Drawing.Color colorBlack = System.Drawing.Color.Black;
            this.OtherArcsColor = colorBlack;
		}
	}
}
