using System;
using System.Drawing;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Style;
using Autodesk.Catalyst.Components.Interfaces.Types;

namespace Autodesk.Catalyst.Components.Styles.Objects.CommonStyle
{
    /// <summary>
    /// A class that implements display styles related with the properties of text.
    /// </summary>
    public class TextStyle : Style, IParagraphStyle
    {
        #region fields

        /// <summary>
        /// The font size.
        /// </summary>
        private Single mFontSize;

        /// <summary>
        /// The string of the typeface.
        /// </summary>
        private String mFontTypeface;

        /// <summary>
        /// The font color.
        /// </summary>
        private Color mColor;

        /// <summary>
        /// The method by which a paragraph is aligned horizontally.
        /// </summary>
        private HorizontalAlignment mHorizontalAlignment;

        /// <summary>
        /// The method by which a paragraph is aligned vertically.
        /// </summary>
        private VerticalAlignment mVerticalAlignment;

        /// <summary>
        /// The format of the font.
        /// </summary>
        private FontStyle mFontStyle;
        #endregion
        #region constructor

        /// <summary>
        /// Constructor provided by the serialization/deserialization support.
        /// </summary>
        /// <param name="provider">The metadata object provided by the serialization/deserialization support</param>
        public TextStyle(IStorageProvider provider) : base(provider)
        {
            // These defaults are set only by the provider constructor. Objects built through
            // activation start with zero size, a null typeface and default enums until loaded.
            mFontSize = 18;
            mFontTypeface = "Arial";
            mColor = Color.Black;
            mHorizontalAlignment = HorizontalAlignment.Center;
            mVerticalAlignment = VerticalAlignment.Middle;
            mFontStyle = FontStyle.Regular;
        }

        /// <summary>
        /// Constructor provided by the registered type activation
        /// </summary>
        /// <param name="context">The context required by registered type activation.</param>
        public TextStyle(IRegisteredTypeActivationContext context)  : base(context) { }

        #endregion
        #region Properties

        /// <summary>
        /// Gets the token that identifies the font size of the text. 
        /// A floating point value represents the size of the font in points.
        /// </summary>
        public Single FontSize
        {
            get { return mFontSize; }
            set 
            { 
                mFontSize = value; 
                // Each setter raises an update with its own flag, so listeners can react to just
                // the changed attribute.
                Fire_StyleUpdated(new StyleUpdatedContext(this, StyleUpdatedFlag.kFontSize));
            }
        }

        /// <summary>
        /// Gets the token that identifies the typeface of the font.
        /// </summary>
        public String FontFamily
        {
            get { return mFontTypeface; }
            set 
            { 
                mFontTypeface = value; 
                Fire_StyleUpdated(new StyleUpdatedContext(this, StyleUpdatedFlag.kFontFamily));
            }
        }

        /// <summary> 
        /// Gets a value that indicates the text color.
        /// </summary>
        public Color FontColor
        {
            get { return mColor; }
            set 
            { 
                mColor = value; 
                Fire_StyleUpdated(new StyleUpdatedContext(this, StyleUpdatedFlag.kFontColor));
            }
        }

        /// <summary>
        /// Gets the token that identifies the typeface of the font.
        /// </summary>
        public FontStyle FontFormat
        {
            get { return mFontStyle; }
            set 
            { 
                mFontStyle = value; 
                Fire_StyleUpdated(new StyleUpdatedContext(this, StyleUpdatedFlag.kFontFormat));
            }
        }  

        /// <summary>
        /// Gets the method by which a paragraph is aligned vertically.
        /// </summary>
        public VerticalAlignment VerticalAlign
        {
            get { return mVerticalAlignment; }
            set
            {
                mVerticalAlignment = value;
                Fire_StyleUpdated(new StyleUpdatedContext(this, StyleUpdatedFlag.kVerticalAlign));
            }
        }

        /// <summary>
        /// Gets the method by which a paragraph is aligned horizontally.
        /// </summary>
        public HorizontalAlignment HorizontalAlign
        {
            get { return mHorizontalAlignment; }
            set
            {
                mHorizontalAlignment = value;
                Fire_StyleUpdated(new StyleUpdatedContext(this, StyleUpdatedFlag.kHorizontalAlign));
            }
        }

        /// <summary>
        /// Gets the toke that indicated if a paragraph contains bullets.
        /// </summary>
        public Boolean Bullets
        {
            get
            {
                // Bullets always reads false. Setting it stores nothing but still raises a kNone
                // update.
                return false;
            }
            set
            {
                Fire_StyleUpdated(new StyleUpdatedContext(this, StyleUpdatedFlag.kNone));
            }
        }

        /// <summary>
        /// Gets the toke that indicates if a paragraph contains lines that are numbered.
        /// </summary>
        public Boolean Numbering
        {
            get
            {
                // Numbering always reads false. Setting it stores nothing but still raises an
                // update.
                return false;
            }
            set
            {
                Fire_StyleUpdated(new StyleUpdatedContext(this, StyleUpdatedFlag.kNone));
            }
        }

        #endregion
        #region Serialize

        /// <summary>
        /// Method to serialize the state to a receiver specified as a parameter
        /// </summary>
        /// <param name="context">Parameter specifying StorageContext that 
        /// specifies the object tree manager and a wrapper for the receiver</param>
        public override void Save(IStorageContext context)
        {
            context.CurrentStream.PushBase("Style");
            base.Save(context);
            context.CurrentStream.PopBase();

            context.CurrentStream.SaveFloat("mFontSize", mFontSize);
            context.CurrentStream.SaveString("mFontTypeface", mFontTypeface);
            context.CurrentStream.SaveColor("mColor", mColor);
            // Enums are narrowed to Int16 for storage. Values outside the Int16 range would not
            // round-trip.
            context.CurrentStream.SaveInt16("mHorizontalAlignment", (Int16)mHorizontalAlignment);
            context.CurrentStream.SaveInt16("mVerticalAlignment", (Int16)mVerticalAlignment);
            context.CurrentStream.SaveInt16("mFontStyle", (Int16)mFontStyle);
        }

        /// <summary>
        /// Method to serialize the state to a receiver specified as a parameter
        /// </summary>
        /// <param name="context">Parameter specifying StorageContext that 
        /// specifies the object tree manager and a wrapper for the receiver</param>
        public override void Load(IStorageContext context)
        {
            UInt64 currentVersion = context.CurrentObject.StorageObjectVersion;
            if (/*kInitialVersion*/0x00 == currentVersion)
            {
                // Base fields are read from the "Style" scope that Save writes them under.
                context.CurrentStream.PushBase("Style");
                base.Load(context);
                context.CurrentStream.PopBase();

                context.CurrentStream.LoadFloat("mFontSize", out mFontSize);
                context.CurrentStream.LoadString("mFontTypeface", out mFontTypeface);
                context.CurrentStream.LoadColor("mColor", out mColor);
                // Temporaries default to 0, so a missing key turns into the enum value 0.
                Int16 align = 0, verAlign = 0, fontStyle = 0;
                context.CurrentStream.LoadInt16("mHorizontalAlignment", out align);
                mHorizontalAlignment = (HorizontalAlignment)align;
                context.CurrentStream.LoadInt16("mVerticalAlignment", out verAlign);
                mVerticalAlignment = (VerticalAlignment)verAlign;
                context.CurrentStream.LoadInt16("mFontStyle", out fontStyle);
                mFontStyle = (FontStyle)fontStyle;
            }
        }

        #endregion
        #region Utility

        /// <summary>
        /// Method to Copy an object of same type.
        /// </summary>
        /// <param name="source">The source object to copy from.</param>
        public override void CopyFrom(Style source)
        {
            TextStyle textStyle = source as TextStyle;
            if (textStyle != null)
            {
                // Copying goes through the properties, so each line can raise its own update.
                this.FontSize = textStyle.FontSize;
                this.FontFamily = textStyle.FontFamily;
                this.FontColor = textStyle.FontColor;
                this.FontFormat = textStyle.FontFormat;
                this.HorizontalAlign = textStyle.HorizontalAlign;
                this.VerticalAlign = textStyle.VerticalAlign;
                // EventEnable is copied last, so the events above fire under this object's own
                // current flag, not the source's.
                this.EventEnable = textStyle.EventEnable;
            }
        }

        #endregion
    }
}
