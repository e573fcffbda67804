/*
 * Holds the serialised settings of an animated 3D network theme: a layer and a table with its
 * field numbers, a default date and an UndefinedColor. The constructor sets every layer id and
 * field number to -1 to mark it unassigned and clears both names.
 */
using System;
using PriveRo.Syvotro.Core.SpatialAPI;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Drawing;

namespace PriveRo.Syvotro.Core.SdeBridge
{
    [DataContract]
    public class AnimationNet3DThemeNet : ThemeNet
    {
        [DataMember]
        public int TableLayerId;
        [DataMember]
        public string TableLayerFileName;
        [DataMember]
        public string TableName;
        [DataMember]
        public int TableNetIdField;
        [DataMember]
        public int TableDateField;
        [DataMember]
        public DateTime DefaultDate;
        [DataMember]
        public int TableMeasurmentsField;
        [DataMember]
        public int NetIdField;
        [DataMember]
        public Color UndefinedColor;

		#region Конструктор и деструктор AnimationNet3DThemeNet
		public AnimationNet3DThemeNet()
		{
            this.TableLayerId = -1;
            this.TableLayerFileName = string.Empty;
            this.TableName = string.Empty;
            this.TableNetIdField = -1;
            this.TableDateField = -1;
            // Opaque grey, with each channel at 127.
            Color colorUndefined = Color.FromArgb(127, 127, 127);
            this.UndefinedColor = colorUndefined;
            // DefaultDate is the local time at construction, with DateTimeKind Unspecified because
            // it is rebuilt from ticks.
            this.DefaultDate = new DateTime(DateTime.Now.Ticks);
            this.TableMeasurmentsField = -1;
            this.NetIdField = -1; 
        }
		#endregion Конструктор и деструктор AnimationNet3DThemeNet
	}
}
