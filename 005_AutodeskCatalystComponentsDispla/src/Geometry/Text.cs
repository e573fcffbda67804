/*
 * Draws a text label anchored at a 3D position and sized in screen space. Every property setter
 * does nothing when the value is unchanged; otherwise it aborts rendering, stores the value and
 * invalidates cached data. ComputeSize measures the message with a pixel-sized font, and both
 * bounds and picking use that size when no Envelope is given. Picking first tests a window-space
 * rectangle around the projected anchor, then intersects the pick ray with a plane facing the
 * view. Save writes the base mesh scope and then each field, and Load reads whichever layout
 * matches the stored object version.
 */
using System;
using Autodesk.Catalyst.Components.Interfaces.Types;
using Autodesk.Catalyst.Components.Display.Common;
using Autodesk.Catalyst.Components.Core.Math;
using Storage       = Autodesk.Catalyst.Components.Interfaces.Storage;
using System.Drawing;
using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Display.Renderer;
using Autodesk.Catalyst.Components.Core.Utility;
using System.Windows.Forms;
using Autodesk.Catalyst.Components.Interfaces.Display;

namespace Autodesk.Catalyst.Components.Display.Geometry
{
    public class Text : BaseMesh, IVisitable, Interfaces.Display.ITextMesh, Interfaces.Display.ISprite
    {
        public Text(Storage.IStorageProvider provider)
            : base(provider)
        {
        }

        public Text(Interfaces.Types.IRegisteredTypeActivationContext context) : base(context) { }

        /// <summary>
        /// Only this constructor sets PickPriority to 20; the other constructors keep the base
        /// default.
        /// </summary>
        public Text(Storage.IStorageProvider provider, string sMessage) : base(provider)
        {
            msMessage = sMessage;
            PickPriority = 20;
        }

        internal override void OnBounds()
        {
            // The bounds are a point at Position with no world radius, so the text's extent is
            // carried only as a screen-space radius.
            mBounds = new Common.Bounds(_StorageProvider);
            mBounds.Center          = Position;

            mBounds.ZeroWorldRadius();

            // Envelope is used only when both its width and height are nonzero; an Envelope like
            // 100x0 falls back to the measured size.
            Size size = Envelope.Width != 0 && Envelope.Height != 0 ? Envelope : ComputeSize();
            Vector2d vector = new Vector2d(size.Width, size.Height);
            // Centred alignment halves the reach from the anchor on that axis. For example, a size
            // of 100x20 with both alignments centred gives (50,10) and a radius of about 50.99,
            // while top/left gives (100,20) and about 101.98. Bottom and Baseline are not halved.
            if (VerticalAlignment == VerticalTextAlignment.Center)
                vector.y /= 2.0;
            if (Alignment == TextAlignment.Center)
                vector.x /= 2.0;
            mBounds.ExtraScreenRadius = vector.length();
        }

        public override bool IsTransparent
        {
            // Any alpha below 255 counts as transparent, even if the other channels are zero.
            get { return Color.A < 255; }
        }

        internal override void OnPick(Scene.PickContext context)
        {
            if (context == null)    throw new ArgumentNullException();
            // Without a view there is no window projection, so nothing is picked and no result is
            // added.
            if (context.View == null)   return;

            Point3d worldPoint   = context.WorldTransform * Position;
            // The anchor is moved to world space by the context transform and then projected to
            // window pixels; the rectangle below is placed around this point.
            Point2d point       = context.View.WorldToWindow(worldPoint);
            Rectangle rect      = new Rectangle();
            switch (Format)
            {
                // The rectangle starts at (0,0) with the computed size, and the alignment offsets
                // below move it into place.
                case TextFormat.NotSpecified:
                    rect.Size = ComputeSize();
                    Size envelop = rect.Size;
                    // Plain text picks over at least the Envelope on each axis. For example, a
                    // measured 80x18 with an Envelope of 100x0 gives 100x18.
                    rect.Size = new Size(Math.Max(envelop.Width, Envelope.Width), Math.Max(rect.Size.Height, Envelope.Height));
                    break;
                case TextFormat.RTF:
                    // RTF text is hit only inside the Envelope, so a zero Envelope gives an empty
                    // rectangle that contains no point.
                    rect.Size = Envelope;
                    break;
            }
            switch (Alignment)
            {
                case TextAlignment.Left:
                    rect.Offset((int)point.x, 0);
                    break;
                case TextAlignment.Center:
                    // Integer halving: with point.x = 200 and width 101 the left edge is 150, so
                    // the rectangle spans 150 to 251.
                    rect.Offset((int)(point.x - rect.Width / 2), 0);
                    break;
                case TextAlignment.Right:
                    rect.Offset((int)(point.x - rect.Width), 0);
                    break;
            }
            switch (VerticalAlignment)
            {
                case VerticalTextAlignment.Top:
                    rect.Offset(0, (int)point.y);
                    break;
                case VerticalTextAlignment.Center:
                    rect.Offset(0, (int)(point.y - rect.Height / 2));
                    break;
                case VerticalTextAlignment.Bottom:
                // Baseline shares Bottom's placement, with the rectangle ending at the anchor's y.
                case VerticalTextAlignment.Baseline:
                    rect.Offset(0, (int)(point.y - rect.Height));
                    break;
            }

            // The cheap window-space test runs before any ray work, so misses cost no 3D
            // computation.
            if (rect.Contains(context.WindowPoint))
            {
                double dist = 0.0;
                Ray3d ray   = context.WorldRay;

                // The plane passes through the world anchor with its normal along the view
                // direction, so the hit lies on a surface facing the viewer at the text's depth.
                Plane plane = new Plane(worldPoint, context.View.Direction);
                // An item is added only when the ray meets that plane; dist is the ray parameter
                // at the hit and is also passed to the PickItem.
                if (ray.IntersectPlane(plane, out dist))
                {
                    Point3d hitPoint    = ray.evalPoint(dist);
                    PickItem pickItem   = new PickItem(context.CurrentTreeNode, context.NodePath.CreateArray(),this
                        , hitPoint, context.WorldTransform * hitPoint, context.View.Direction, context.View.Direction, dist);
                    context.Result.Add(pickItem);
                }
            }
        }

        internal override void OnPickByRectangle(Scene.PickContext context)
        {
            // Picking by rectangle adds no result for text; it only rejects a null context.
            if (context == null) throw new ArgumentNullException();
        }

        public Size ComputeSize()
        {
            // A font is built from the current typeface and size in pixels on every call and
            // disposed afterwards, so changed properties take effect at once.
            using (Font font = FontUtility.CreateFont(msTypeface, miFontSize, GraphicsUnit.Pixel))
            {
                switch (Format)
                {
                    case TextFormat.NotSpecified:
                        return TextRenderer.MeasureText(msMessage, font);
                    default:
                        // Any format other than NotSpecified is first passed through
                        // RTFConvertor.GetText, and the returned string is measured.
                        return TextRenderer.MeasureText(RTFConvertor.GetText(msMessage), font);
                }
            }
        }

        #region ISprite

        /// <summary>
        /// These enums are byte-backed, which matches the SaveByte and LoadByte casts in storage.
        /// </summary>
        public enum TextAlignment : byte
        {
            Left = 0,
            Center,
            Right
        }

        public enum VerticalTextAlignment : byte
        {
            Top = 0,
            Center,
            Bottom,
            Baseline
        }

        public enum TextFormat : byte
        {
            NotSpecified = 0,
            RTF
        }

        public Interfaces.Display.SizeUnitEnum SizeUnit { get { return mSizeUnit; }
            set
            {
                if (mSizeUnit == value)
                    return;

                // The render abort comes before the field changes, and the cache invalidation
                // after it.
                OnDataDirty();
                mSizeUnit = value;
                InvalidateCache();
            }
        }

        public float TextHeight
        {
            get { return mTextHeight; }
            set
            {
                if (mTextHeight == value)
                    return;

                OnDataDirty();
                mTextHeight = value;
                InvalidateCache();
            }
        }

        public string Message
        {
            get { return msMessage; }
            set
            {
                // string.Compare returns 0 for two nulls, so setting null over null is a no-op,
                // while null and an empty string count as different.
                if (string.Compare(value, msMessage) == 0)
                    return;

                OnDataDirty();
                msMessage = value;
                InvalidateCache();
            }
        }

        public Point3d Position
        {
            get { return mptPosition; }
            set
            {
                if (mptPosition.isEqualTo(value))   return;
                OnDataDirty();
                mptPosition = value;
                InvalidateCache();
            }
        }
        
        public string Typeface
        {
            get { return msTypeface; }
            set
            {
                // Both null and empty names throw ArgumentNullException, so the setter never
                // stores an empty typeface.
                if (value == null || value.Length == 0) throw new ArgumentNullException();
                if (value.Equals(msTypeface))           return;
                OnDataDirty();
                msTypeface = value;
                InvalidateCache();
            }
        }
        
        public int FontSize
        {
            get { return miFontSize; }
            set
            {
                // The equality check comes before the range check, so reassigning the current size
                // never throws; zero or a negative value throws.
                if (value == miFontSize) return;
                if (value <= 0) throw new ArgumentOutOfRangeException();
                OnDataDirty();
                miFontSize = value;
                InvalidateCache();
            }
        }
        
        public Color Color
        {
            get { return mColor; }
            set
            {
                // The ToArgb check treats a named colour and an unnamed colour with the same ARGB
                // value as equal, for example Color.Black and FromArgb(255,0,0,0), so no redraw is
                // triggered.
                if (value == mColor || value.ToArgb() == mColor.ToArgb()) return;
                OnDataDirty();
                mColor = value;
                InvalidateCache();
            }
        }
        
        public TextAlignment Alignment
        {
            get { return meAlignment; }
            set
            {
                if (value == meAlignment)   return;
                OnDataDirty();
                meAlignment = value;
                InvalidateCache();
            }
        }
        
        public VerticalTextAlignment VerticalAlignment
        {
            get { return meValign; }
            set
            {
                if (value == meValign)  return;
                OnDataDirty();
                meValign = value;
                InvalidateCache();
            }
        }

        public TextAlignment TextContentAlignment
        {
            get {return mTextContentAlignment; }
            set
            {
                if (value == mTextContentAlignment) return;

                OnDataDirty();
                mTextContentAlignment = value;
                InvalidateCache();
            }
        }

        public VerticalTextAlignment TextContentVerticalAlignment
        {
            get { return mVerticalTextContentAlignment; }
            set
            {
                // Baseline is ignored silently here, so content vertical alignment stays Top,
                // Center or Bottom when set through this property.
                if (value == mVerticalTextContentAlignment || value == VerticalTextAlignment.Baseline) return;

                OnDataDirty();
                mVerticalTextContentAlignment = value;
                InvalidateCache();
            }
        }

        public TextFormat Format
        {
            get { return mTextFormat; }
            set
            {
                if (value == mTextFormat) return;

                OnDataDirty();
                mTextFormat = value;
                InvalidateCache();
            }
        }

        #endregion //ISprite

        #region ITextMesh
        /// <summary>
        /// These explicit interface members convert between enums by numeric value, so Left=0,
        /// Center=1 and so on must line up with the interface enums.
        /// </summary>
        Interfaces.Display.TextAlignment Interfaces.Display.ITextMesh.Alignment
        {
            get { return (Interfaces.Display.TextAlignment)Alignment; }
            set { Alignment = (TextAlignment)value;}
        }

        Interfaces.Display.TextVerticalAlignment Interfaces.Display.ITextMesh.VerticalAlignment
        {
            get { return (Interfaces.Display.TextVerticalAlignment)VerticalAlignment; }
            set { VerticalAlignment = (VerticalTextAlignment)value; }
        }

        Interfaces.Display.TextAlignment Interfaces.Display.ITextMesh.TextContentAlignment
        {
            get { return (Interfaces.Display.TextAlignment)TextContentAlignment; }
            set { TextContentAlignment = (TextAlignment)value; }
        }

        Interfaces.Display.TextVerticalAlignment Interfaces.Display.ITextMesh.TextContentVerticalAlignment
        {
            get { return (Interfaces.Display.TextVerticalAlignment)TextContentVerticalAlignment; }
            set { TextContentVerticalAlignment = (VerticalTextAlignment)value; }
        }

        Interfaces.Display.TextFormat Interfaces.Display.ITextMesh.Format
        {
            get { return (Interfaces.Display.TextFormat)Format; }
            set { Format = (TextFormat)value; }
        }

        public bool Bold
        {
            get { return mBold; }
            set
            {
                if (value == mBold) return;

                OnDataDirty();
                mBold = value;
                InvalidateCache();
            }
        }

        public bool Italic
        {
            get { return mItalic; }
            set
            {
                if (value == mItalic) return;

                OnDataDirty();
                mItalic = value;
                InvalidateCache();
            }
        }

        public bool Overline
        {
            get { return mOverline; }
            set
            {
                if (value == mOverline) return;

                OnDataDirty();
                mOverline = value;
                InvalidateCache();
            }
        }

        public bool Underline
        {
            get { return mUnderline; }
            set
            {
                if (value == mUnderline) return;

                OnDataDirty();
                mUnderline = value;
                InvalidateCache();
            }
        }

        public bool Strikethrough
        {
            get { return mStrikethrough; }
            set
            {
                if (value == mStrikethrough) return;

                OnDataDirty();
                mStrikethrough = value;
                InvalidateCache();
            }
        }

        public Size Envelope
        {
            get { return mEnvelope; }
            set
            {
                if (value == mEnvelope) return;

                OnDataDirty();
                mEnvelope = value;
                InvalidateCache();
            }
        }
        #endregion //ITextMesh

        #region Storage
        public override void Save(Storage.IStorageContext context)
        {
            // The base mesh data is written inside its own "BaseMesh" scope before any text field;
            // Load reads it in the same order.
            context.CurrentStream.PushBase("BaseMesh");
            base.Save(context);
            context.CurrentStream.PopBase();

            context.CurrentStream.SaveString("Message",     msMessage);
            context.CurrentStream.SavePoint3d("Position",   mptPosition);
            context.CurrentStream.SaveString("FontFace",    msTypeface);
            context.CurrentStream.SaveInt32("FontSize",     miFontSize);
            context.CurrentStream.SaveColor("Color",        mColor);
            context.CurrentStream.SaveByte("TextAlignment", (byte)meAlignment);
            context.CurrentStream.SaveByte("VerticalTextAlignment", (byte)meValign);
            context.CurrentStream.SaveByte("TextContentAlignment", (byte)mTextContentAlignment);
            context.CurrentStream.SaveByte("VerticalTextContentAlignment", (byte)mVerticalTextContentAlignment);
            context.CurrentStream.SaveByte("TextFormat", (byte)mTextFormat);
            context.CurrentStream.SaveBoolean("Bold", mBold);
            context.CurrentStream.SaveBoolean("Italic", mItalic);
            context.CurrentStream.SaveBoolean("Overline", mOverline);
            context.CurrentStream.SaveBoolean("Underline", mUnderline);
            context.CurrentStream.SaveBoolean("Strikethrough", mStrikethrough);
            context.CurrentStream.SaveSize("Envelope", mEnvelope);
            // SizeUnit is written last, and only a version 2 load reads it back.
            context.CurrentStream.SaveByte("SizeUnit", (byte)mSizeUnit);
        }

        public override void Load(Storage.IStorageContext context)
        {
            // Version 0 lacks Strikethrough and SizeUnit, version 1 lacks SizeUnit, and version 2
            // matches Save. Any other version reads nothing, so the field initializers stay in
            // place.
            switch (context.CurrentObject.StorageObjectVersion)
            {
                case 0:
                    context.CurrentStream.PushBase("BaseMesh");
                    base.Load(context);
                    context.CurrentStream.PopBase();
                    context.CurrentStream.LoadString("Message", out msMessage);
                    context.CurrentStream.LoadPoint3d("Position", out mptPosition);
                    context.CurrentStream.LoadString("FontFace", out msTypeface);
                    context.CurrentStream.LoadInt32("FontSize", out miFontSize);
                    context.CurrentStream.LoadColor("Color", out mColor);
                    byte temp = 0;
                    context.CurrentStream.LoadByte("TextAlignment", out temp);
                    meAlignment = (TextAlignment)temp;
                    context.CurrentStream.LoadByte("VerticalTextAlignment", out temp);
                    meValign = (VerticalTextAlignment)temp;
                    context.CurrentStream.LoadByte("TextContentAlignment", out temp);
                    mTextContentAlignment = (TextAlignment)temp;
                    context.CurrentStream.LoadByte("VerticalTextContentAlignment", out temp);
                    mVerticalTextContentAlignment = (VerticalTextAlignment)temp;
                    context.CurrentStream.LoadByte("TextFormat", out temp);
                    mTextFormat = (TextFormat)temp;
                    context.CurrentStream.LoadBoolean("Bold", out mBold);
                    context.CurrentStream.LoadBoolean("Italic", out mItalic);
                    context.CurrentStream.LoadBoolean("Overline", out mOverline);
                    context.CurrentStream.LoadBoolean("Underline", out mUnderline);
                    context.CurrentStream.LoadSize("Envelope", out mEnvelope);
                    // Version 0 data has no strikethrough entry, so it is forced off; mSizeUnit
                    // keeps its default enum value.
                    mStrikethrough = false;
                    break;
                case 1:
                    context.CurrentStream.PushBase("BaseMesh");
                    base.Load(context);
                    context.CurrentStream.PopBase();
                    context.CurrentStream.LoadString("Message", out msMessage);
                    context.CurrentStream.LoadPoint3d("Position", out mptPosition);
                    context.CurrentStream.LoadString("FontFace", out msTypeface);
                    context.CurrentStream.LoadInt32("FontSize", out miFontSize);
                    context.CurrentStream.LoadColor("Color", out mColor);
                    byte temp2 = 0;
                    context.CurrentStream.LoadByte("TextAlignment", out temp2);
                    meAlignment = (TextAlignment)temp2;
                    context.CurrentStream.LoadByte("VerticalTextAlignment", out temp2);
                    meValign = (VerticalTextAlignment)temp2;
                    context.CurrentStream.LoadByte("TextContentAlignment", out temp2);
                    mTextContentAlignment = (TextAlignment)temp2;
                    context.CurrentStream.LoadByte("VerticalTextContentAlignment", out temp2);
                    mVerticalTextContentAlignment = (VerticalTextAlignment)temp2;
                    context.CurrentStream.LoadByte("TextFormat", out temp2);
                    mTextFormat = (TextFormat)temp2;
                    context.CurrentStream.LoadBoolean("Bold", out mBold);
                    context.CurrentStream.LoadBoolean("Italic", out mItalic);
                    context.CurrentStream.LoadBoolean("Overline", out mOverline);
                    context.CurrentStream.LoadBoolean("Underline", out mUnderline);
                    context.CurrentStream.LoadBoolean("Strikethrough", out mStrikethrough);
                    context.CurrentStream.LoadSize("Envelope", out mEnvelope);
                    break;

                case 2:
                    context.CurrentStream.PushBase("BaseMesh");
                    base.Load(context);
                    context.CurrentStream.PopBase();
                    context.CurrentStream.LoadString("Message", out msMessage);
                    context.CurrentStream.LoadPoint3d("Position", out mptPosition);
                    context.CurrentStream.LoadString("FontFace", out msTypeface);
                    context.CurrentStream.LoadInt32("FontSize", out miFontSize);
                    context.CurrentStream.LoadColor("Color", out mColor);
                    byte temp3 = 0;
                    context.CurrentStream.LoadByte("TextAlignment", out temp3);
                    meAlignment = (TextAlignment)temp3;
                    context.CurrentStream.LoadByte("VerticalTextAlignment", out temp3);
                    meValign = (VerticalTextAlignment)temp3;
                    context.CurrentStream.LoadByte("TextContentAlignment", out temp3);
                    mTextContentAlignment = (TextAlignment)temp3;
                    context.CurrentStream.LoadByte("VerticalTextContentAlignment", out temp3);
                    mVerticalTextContentAlignment = (VerticalTextAlignment)temp3;
                    context.CurrentStream.LoadByte("TextFormat", out temp3);
                    mTextFormat = (TextFormat)temp3;
                    context.CurrentStream.LoadBoolean("Bold", out mBold);
                    context.CurrentStream.LoadBoolean("Italic", out mItalic);
                    context.CurrentStream.LoadBoolean("Overline", out mOverline);
                    context.CurrentStream.LoadBoolean("Underline", out mUnderline);
                    context.CurrentStream.LoadBoolean("Strikethrough", out mStrikethrough);
                    context.CurrentStream.LoadSize("Envelope", out mEnvelope);
                    context.CurrentStream.LoadByte("SizeUnit", out temp3);
                    mSizeUnit = (Interfaces.Display.SizeUnitEnum)temp3;
                    break;
            }
        }
        #endregion //Storage

        void IVisitable.Accept(VisitorContext context)
        {
            context.VisitThis(this);
        }

        public override void Accept(Interfaces.Core.IGeometryVisitor visitor)
        {
            // The cast to ITextMesh makes the visitor take its text-mesh overload instead of a
            // more general one.
            visitor.Visit((Interfaces.Display.ITextMesh)this);
        }

        public void OnDataDirty()
        {
            // Every real change to a property ends up here, so any render in progress is stopped
            // before the new value is stored.
            Interfaces.Core.Singletons.Application.AbortRender(true);
        }

        #region Private
        /// <summary>
        /// The defaults give a black 14-pixel Arial label centred on its anchor, with an empty
        /// Envelope, so size is measured until an Envelope is set.
        /// </summary>
        private Text.TextAlignment mTextContentAlignment                    = Text.TextAlignment.Left;
        private Text.VerticalTextAlignment mVerticalTextContentAlignment    = Text.VerticalTextAlignment.Top;
        private Text.TextFormat mTextFormat                                 = Text.TextFormat.NotSpecified;
        private bool mBold                                                  = false;
        private bool mItalic                                                = false;
        private bool mOverline                                              = false;
        private bool mUnderline                                             = false;
        /// <summary>
        /// This field has no initializer, so it starts at the zero value of SizeUnitEnum.
        /// </summary>
        Interfaces.Display.SizeUnitEnum mSizeUnit;
        bool mStrikethrough                                                 = false;
        string msMessage                                                    = "";
        Point3d mptPosition                                                 = new Point3d();
        string msTypeface                                                   = "Arial";
        int miFontSize                                                      = 14;
        Color mColor                                                        = Color.Black;
        TextAlignment meAlignment                                           = TextAlignment.Center;
        VerticalTextAlignment meValign                                      = VerticalTextAlignment.Center;
        Size mEnvelope                                                      = new Size();

        float mTextHeight                                                   = 1.0f;
        #endregion
    }
}
