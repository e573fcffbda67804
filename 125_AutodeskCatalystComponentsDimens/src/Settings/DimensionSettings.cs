/*
 * User-level defaults for dimension appearance: leader arrow type and size, line weight and
 * colour, and font size, family, colour and style. Colours are held as KnownColor values and
 * converted to Color only when UpdateDimensionStyle copies every setting onto an existing
 * DimensionStyle. The identifier returned is the settings key the plug-in maps and serializes
 * under.
 */
using System.Xml.Serialization;
using Autodesk.Catalyst.Components.Dimensions.Objects;
using System.Drawing;
using Autodesk.Catalyst.Components.Dimensions.PlugIn;
using Autodesk.Catalyst.Components.Styles.Objects.CommonStyle;
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Components.Dimensions.Settings
{
    public class DimensionSettings : FrameworkSettings
    {        
        /// <summary>
        /// No initializer, so it starts at the ArrowType value 0.
        /// </summary>
        ArrowType mLeaderType;
        ArrowSize mLeaderSize = ArrowSize.Middle;
        float mLineWeight = 1.0f;
        KnownColor mLineColor = KnownColor.Black;
        /// <summary>
        /// Once copied to a style, BaseGraphicsFactory casts the size to int when building text, so
        /// 16.5 is drawn as 16.
        /// </summary>
        float mFontSize = 16.0f;
        string mFontFamily = "Arial";
        KnownColor mFontColor = KnownColor.Black;
        /// <summary>
        /// Starts at 0, which is FontStyle.Regular: not bold, italic or underlined.
        /// </summary>
        FontStyle mFontFormat;

        /// <summary>
        /// Changes the passed style in place; the ref is never used to replace it. Leader and line
        /// values go through the style's LeadrStyle and LineStyle, while font values are set on the
        /// style itself. Each KnownColor passes through Color.FromKnownColor, so the default Black
        /// becomes the opaque black Color.
        /// </summary>
        internal void UpdateDimensionStyle(ref DimensionStyle dimensionStyle)
        {
            dimensionStyle.LeadrStyle.ArrowType = LeaderType;
            dimensionStyle.LeadrStyle.ArrowSize = LeaderSize;
            
            dimensionStyle.LineStyle.LineWeight = LineWeight;
            dimensionStyle.LineStyle.LineColor = Color.FromKnownColor(LineColor);

            dimensionStyle.FontColor = Color.FromKnownColor(FontColor);
            dimensionStyle.FontFamily = FontFamily;
            dimensionStyle.FontFormat = FontFormat;
            dimensionStyle.FontSize = FontSize;
        }

        /// <summary>
        /// Gets or sets the arrow type of the leader
        /// </summary>
        public ArrowType LeaderType
        {
            get
            {
                return mLeaderType;
            }
            set
            {
                mLeaderType = value;
            }
        }


        /// <summary>
        /// Gets or sets the arrow size of the leader
        /// </summary>
        public ArrowSize LeaderSize
        {
            get
            {
                return mLeaderSize;
            }
            set
            {
                mLeaderSize = value;
            }
        }


        /// <summary>
        /// Gets or sets the line weight
        /// </summary>
        public float LineWeight
        {
            get
            {
                return mLineWeight;
            }
            set
            {
                mLineWeight = value;
            }
        }


        /// <summary>
        /// Gets or sets the line color
        /// </summary>
        public KnownColor LineColor
        {
            get
            {
                return mLineColor;
            }
            set
            {
                mLineColor = value;
            }
        }


        /// <summary>
        /// Gets or sets the font size
        /// </summary>
        public float FontSize
        {
            get
            {
                return mFontSize;
            }
            set
            {
                mFontSize = value;
            }
        }


        /// <summary>
        /// Gets or sets the font family
        /// </summary>
        public string FontFamily
        {
            get
            {
                return mFontFamily;
            }
            set
            {
                mFontFamily = value;
            }
        }


        /// <summary>
        /// Gets or sets the font color
        /// </summary>
        public KnownColor FontColor
        {
            get
            {
                return mFontColor;
            }
            set
            {
                mFontColor = value;
            }
        }


        /// <summary>
        /// Gets or sets the font style
        /// </summary>
        public FontStyle FontFormat
        {
            get
            {
                return mFontFormat;
            }
            set
            {
                mFontFormat = value;
            }
        }

        #region IPlugInSettings Members

        public override string UniqueIdentifier
        {
            // Same value as Globals.DimensionSettings, the key PlugIn uses to map and store these
            // settings.
            get { return Globals.DimensionSettings; }
        }

        #endregion
    }
}
