/*
 * Holds the settings for drawing labels and markers and raises Changed when a setting actually
 * takes a new value. Each property setter compares with the stored field and calls OnChanged only
 * on a difference. Between BeginUpdate and EndUpdate, OnChanged counts changes instead of raising
 * the event, and EndUpdate raises a single Changed if anything was counted. Serialization goes
 * through ISerializable by reflection: every instance field not marked NonSerialized is stored
 * under its own field name, so renaming a field changes its stored key.
 */
using System;
using System.Runtime.Serialization;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace PriveRo.Syvotro.Common
{
    [Serializable]
    public class LabelingParameters : ISerializable
    {
        /// <summary>
        /// Center is the value the constructor assigns.
        /// </summary>
        public enum LabelPosition
        {
            Left,
            Right,
            Top,
            Bottom,
            TopLeft,
            TopRight,
            BottomLeft,
            BottomRight,
            Center
        }

        /// <summary>
        /// Raised once per changed property, or once per BeginUpdate/EndUpdate batch in which at
        /// least one property changed.
        /// </summary>
        public event System.EventHandler Changed;

        private MapField mapField;
        private bool allowOverlapping;
        private bool rotateLabel;
        private bool transparentBackground;
        /// <summary>
        /// True between BeginUpdate and EndUpdate; while set, OnChanged only increments
        /// changesCounter.
        /// </summary>
        private bool updating;
        private int columnIndex;
        /// <summary>
        /// Number of changes held back during a batch; EndUpdate uses it only to decide whether to
        /// raise Changed, then resets it to 0.
        /// </summary>
        private int changesCounter;
        private int labelOffset;
        private Font font;
        private Color fontColor;
        private LabelPosition position;
        private bool showExtendedLabels;
        private bool alignToXAxes;
        private string markersMainTable;
        private string markersDescriptionTable;
        private int markersField;
        private double lengthFilter;

        #region Labels parameters
        /// <summary>
        /// Every setter follows this pattern: assigning the current value raises nothing, and a new
        /// value goes through OnChanged.
        /// </summary>
        public MapField MapField
        {
            get { return mapField; }
            set
            {
                if (mapField != value)
                {
                    mapField = value;
                    OnChanged(new EventArgs());
                }
            }
        }

        public bool AllowOverlapping
        {
            get { return allowOverlapping; }
            set
            {
                if (allowOverlapping != value)
                {
                    allowOverlapping = value;
                    OnChanged(new EventArgs());
                }
            }
        }

        public bool RotateLabel
        {
            get { return rotateLabel; }
            set
            {
                if (rotateLabel != value)
                {
                    rotateLabel = value;
                    OnChanged(new EventArgs());
                }
            }
        }

        public int LabelOffset
        {
            get { return labelOffset; }
            set
            {
                if (labelOffset != value)
                {
                    labelOffset = value;
                    OnChanged(new EventArgs());
                }
            }
        }

        public int ColumnIndex
        {
            get { return columnIndex; }
            set
            {
                if (columnIndex != value)
                {
                    columnIndex = value;
                    OnChanged(new EventArgs());
                }
            }
        }

        /// <summary>
        /// The constructor starts this at SystemFonts.DefaultFont.
        /// </summary>
        public Font Font
        {
            get { return font; }
            set
            {
                if (font != value)
                {
                    font = value;
                    OnChanged(new EventArgs());
                }
            }
        }

        public Color FontColor
        {
            get { return fontColor; }
            set
            {
                if (fontColor != value)
                {
                    fontColor = value;
                    OnChanged(new EventArgs());
                }
            }
        }

        public bool TransparentBackground
        {
            get { return transparentBackground; }
            set
            {
                if (transparentBackground != value)
                {
                    transparentBackground = value;
                    OnChanged(new EventArgs());
                }
            }
        }

        public LabelPosition Position
        {
            get { return position; }
            set
            {
                if (position != value)
                {
                    position = value;
                    OnChanged(new EventArgs());
                }
            }
        }

        public bool ShowExtendedLabels
        {
            get { return showExtendedLabels; }
            set
            {
                if (showExtendedLabels != value)
                {
                    showExtendedLabels = value;
                    OnChanged(new EventArgs());
                }
            }
        }

        public bool AlignToXAxes
        {
            get { return alignToXAxes; }
            set
            {
                if (alignToXAxes != value)
                {
                    alignToXAxes = value;
                    OnChanged(new EventArgs());
                }
            }
        }
        #endregion

        #region Markers (LTM) parameters
        public string MarkersMainTable
        {
            get { return markersMainTable; }
            set
            {
                if (markersMainTable != value)
                {
                    markersMainTable = value;
                    OnChanged(new EventArgs());
                }
            }
        }

        public string MarkersDecriptionTable
        {
            get { return markersDescriptionTable; }
            set
            {
                if (markersDescriptionTable != value)
                {
                    markersDescriptionTable = value;
                    OnChanged(new EventArgs());
                }
            }
        }

        public int MarkersField
        {
            get { return markersField; }
            set
            {
                if (markersField != value)
                {
                    markersField = value;
                    OnChanged(new EventArgs());
                }
            }
        }

        public double LengthFilter
        {
            get { return lengthFilter; }
            set
            {
                if (lengthFilter != value)
                {
                    lengthFilter = value;
                    OnChanged(new EventArgs());
                }
            }
        }
        #endregion

        /// <summary>
        /// Fields are assigned directly so no Changed is raised during construction; mapField is
        /// not set and stays null.
        /// </summary>
        public LabelingParameters()
        {
            allowOverlapping = false;
            rotateLabel = false;
            labelOffset = 0;
            columnIndex = 0;
            font = System.Drawing.SystemFonts.DefaultFont;
            fontColor = System.Drawing.Color.Black;
            transparentBackground = false;
            position = LabelPosition.Center;
            showExtendedLabels = true;
            alignToXAxes = true;
            markersDescriptionTable = "";
            markersMainTable = "";
            markersField = 0;
            lengthFilter = 0;

            updating = false;
            changesCounter = 0;
        }

        /// <summary>
        /// A flag, not a depth count: BeginUpdate, BeginUpdate, EndUpdate ends the batch at the
        /// first EndUpdate.
        /// </summary>
        public void BeginUpdate()
        {
            updating = true;
        }

        /// <summary>
        /// For example, BeginUpdate, then setting Font and Position, leaves changesCounter at 2,
        /// and EndUpdate raises Changed once; if no setter saw a new value, no event is raised.
        /// </summary>
        public void EndUpdate()
        {
            updating = false;
            if (changesCounter > 0)
            {
                OnChanged(new EventArgs());
            }
            // Reset in every case, so a call without a preceding BeginUpdate also leaves the
            // counter at 0.
            changesCounter = 0;
        }

        /// <summary>
        /// The only place Changed is raised; during a batch it counts instead of raising.
        /// </summary>
        protected void OnChanged(EventArgs e)
        {
            if (!updating)
            {
                if (Changed != null)
                    Changed(this, e);
            }
            else
            {
                changesCounter++;
            }
        }

        #region ISerializable support 
        /// <summary>
        /// The parameterless constructor does not run here, so a field whose entry is missing or
        /// cannot be read is skipped by the empty catch and keeps its type default (null, 0 or
        /// false) rather than the constructor's defaults.
        /// </summary>
        protected LabelingParameters(
            SerializationInfo info,
            StreamingContext context)
        {
            foreach (FieldInfo fieldInfo in this.GetFields())
            {
                try
                {
                    // The event's backing field carries the name Changed; skipping it keeps
                    // subscribers out of the stored data and out of the restored object.
                    if (fieldInfo.Name.CompareTo("Changed") != 0)
                    {
                        fieldInfo.SetValue(this, info.GetValue(fieldInfo.Name, fieldInfo.FieldType));    
                    }
                }
                catch
                {
                }
            }
        }

        public void GetObjectData(
            SerializationInfo info,
            StreamingContext context)
        {
            foreach (FieldInfo fieldInfo in this.GetFields())
            {
                try
                {
                    // Mirrors the filter in the deserializing constructor, so the same fields are
                    // written and read under the same names.
                    if (fieldInfo.Name.CompareTo("Changed") != 0)
                    {
                        info.AddValue(fieldInfo.Name, fieldInfo.GetValue(this));
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Collects public and then non-public instance fields of the runtime type, dropping any
        /// marked NonSerialized; Union removes duplicates, so no field is listed twice.
        /// </summary>
        private IEnumerable<FieldInfo> GetFields()
        {
            IEnumerable<FieldInfo> publicFields = GetType()
                .GetFields(BindingFlags.Public | BindingFlags.Instance)
                .Where(fi => !fi.IsNotSerialized);
            return publicFields.Union(
                GetType()
                .GetFields(BindingFlags.NonPublic | BindingFlags.Instance)
                .Where(fi => !fi.IsNotSerialized));
        }
        #endregion
    }
}
