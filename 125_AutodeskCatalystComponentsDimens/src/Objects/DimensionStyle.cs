/*
 * A dimension style that bundles an arrow style, a line style and a text style, and exposes their
 * settings through ILineStyle, IFontStyle and IArrowStyle by passing each property to the matching
 * part. Update events from each part are raised again as this style's own update event. A style
 * built from a storage provider takes its starting values from the application's
 * DimensionSettings. A style built from an activation context gets its parts and their event
 * subscriptions only when Load runs. Save and Load handle the Style base state first, then the
 * three parts in a fixed order.
 */
using Autodesk.Catalyst.Components.Styles.Objects.CommonStyle;
using Autodesk.Catalyst.Components.Interfaces.Style;
using Autodesk.Catalyst.Components.Dimensions.Settings;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Dimensions.PlugIn;
using Autodesk.Catalyst.Components.Interfaces.Types;

namespace Autodesk.Catalyst.Components.Dimensions.Objects
{
    /// <summary>
    /// Summary description for DimensionStyle.
    /// </summary>
    public class DimensionStyle : Style, ILineStyle, IFontStyle, IArrowStyle
    {
        private ArrowStyle mLeaderStyle;
        private LineStyle mLineStyle;
        private TextStyle mTextStyle;
        /// <summary>
        /// Creates the three parts with the same storage provider, subscribes to them, then copies
        /// defaults from the registered DimensionSettings.
        /// </summary>
        public DimensionStyle(IStorageProvider provider)
            : base(provider)
        {
            mLeaderStyle = new ArrowStyle(provider);
            mLineStyle = new LineStyle(provider);
            mTextStyle = new TextStyle(provider);

            HookEvent();

            // The settings object is looked up by Globals.DimensionSettings and cast. Its colors
            // are known-color values converted with Color.FromKnownColor.
            DimensionSettings settings = Application.ApplicationInstance.Settings[Globals.DimensionSettings] as DimensionSettings;
            {
                mLeaderStyle.ArrowType = settings.LeaderType;
                mLeaderStyle.ArrowSize = settings.LeaderSize;
                mLineStyle.LineColor = System.Drawing.Color.FromKnownColor(settings.LineColor);
                mLineStyle.LineWeight = settings.LineWeight;
                mTextStyle.FontColor = System.Drawing.Color.FromKnownColor(settings.FontColor);
                mTextStyle.FontFamily = settings.FontFamily;
                mTextStyle.FontFormat = settings.FontFormat;
                mTextStyle.FontSize = settings.FontSize;
            }
        }

        /// <summary>
        /// Leaves all three parts null; Load assigns them and subscribes to their events.
        /// </summary>
        public DimensionStyle(IRegisteredTypeActivationContext context) : base(context)
        {
        }

        /// <summary>
        /// Attaches the same handler to all three parts, so a change in any of them raises a single
        /// StyleUpdated on this style.
        /// </summary>
        void HookEvent()
        {
            mLeaderStyle.OnStyleUpdated += new StyleUpdatedHandle(DimensionStyle_OnStyleUpdated);
            mLineStyle.OnStyleUpdated += new StyleUpdatedHandle(DimensionStyle_OnStyleUpdated);
            mTextStyle.OnStyleUpdated += new StyleUpdatedHandle(DimensionStyle_OnStyleUpdated);
        }

        void DimensionStyle_OnStyleUpdated(StyleUpdatedContext context)
        {
            base.Fire_StyleUpdated(context);
        }
        /// <summary>
        /// This setter and the other two part setters only swap the reference. HookEvent is not
        /// called for the new object, and the old object keeps its subscription.
        /// </summary>
        public ArrowStyle LeadrStyle
        {
            get
            {
                return mLeaderStyle;
            }
            set
            {
                mLeaderStyle = value;
            }
        }

        public LineStyle LineStyle
        {
            get
            {
                return mLineStyle;
            }
            set
            {
                mLineStyle = value;
            }
        }

        public TextStyle TextStyle
        {
            get
            {
                return mTextStyle;
            }
            set
            {
                mTextStyle = value;
            }
        }

        #region ILineStyle members
        /// <summary>
        /// LineWeight
        /// </summary>
        public float LineWeight
        {
            // Each interface property reads and writes straight through to the part that owns the
            // setting, so no value is stored on DimensionStyle itself.
            get
            {
                return mLineStyle.LineWeight;
            }
            set
            {
                mLineStyle.LineWeight = value;
            }
        }

        /// <summary>
        /// LineColor
        /// </summary>
        public System.Drawing.Color LineColor
        {
            get
            {
                return mLineStyle.LineColor;
            }
            set
            {
                mLineStyle.LineColor = value;
            }
        }
        #endregion

        #region IFontStyle members
        /// <summary>
        /// Font Size
        /// </summary>
        public float FontSize
        {
            get
            {
                return mTextStyle.FontSize;
            }
            set
            {
                mTextStyle.FontSize = value;
            }
        }

        /// <summary>
        /// Font family
        /// </summary>
        public string FontFamily
        {
            get
            {
                return mTextStyle.FontFamily;
            }
            set
            {
                mTextStyle.FontFamily = value;
            }
        }

        /// <summary>
        /// Font color
        /// </summary>
        public System.Drawing.Color FontColor
        {
            get
            {
                return mTextStyle.FontColor;
            }
            set
            {
                mTextStyle.FontColor = value;
            }
        }

        /// <summary>
        /// Font format
        /// </summary>
        public System.Drawing.FontStyle FontFormat
        {
            get
            {
                return mTextStyle.FontFormat;
            }
            set
            {
                mTextStyle.FontFormat = value;
            }
        }
        #endregion

        #region IArrowStyle members
        /// <summary>
        /// ArrowType
        /// </summary>
        public ArrowType ArrowType
        {
            get
            {
                return mLeaderStyle.ArrowType;
            }
            set
            {
                mLeaderStyle.ArrowType = value;
            }
        }

        /// <summary>
        /// ArrowSize
        /// </summary>
        public ArrowSize ArrowSize
        {
            get
            {
                return mLeaderStyle.ArrowSize;
            }
            set
            {
                mLeaderStyle.ArrowSize = value;
            }
        }
        #endregion

        public override void Save(IStorageContext context)
        {
            context.CurrentStream.PushBase("Style");
            base.Save(context);
            context.CurrentStream.PopBase();
            // The parts are written under fixed keys after the base scope; Load must read them in
            // the same order.
            context.CurrentStream.SaveStorageObject<ArrowStyle>("mLeaderStyle", mLeaderStyle);
            context.CurrentStream.SaveStorageObject<LineStyle>("mLineStyle", mLineStyle);
            context.CurrentStream.SaveStorageObject<TextStyle>("mTextStyle", mTextStyle);
        }

        public override void Load(IStorageContext context)
        {
            ulong storageVersion = context.CurrentObject.StorageObjectVersion;

            if ((ulong)PlugIn.Globals.RegisteredTypeVersions.DimensionStyle.Initial == storageVersion)
            {
                // The base is loaded from the "Style" scope that Save writes it under.
                context.CurrentStream.PushBase("Style");
                base.Load(context);
                context.CurrentStream.PopBase();
                // Loading replaces all three part objects, so the handlers are attached here to
                // the newly loaded instances.
                context.CurrentStream.LoadStorageObject<ArrowStyle>("mLeaderStyle", out mLeaderStyle);
                context.CurrentStream.LoadStorageObject<LineStyle>("mLineStyle", out mLineStyle);
                context.CurrentStream.LoadStorageObject<TextStyle>("mTextStyle", out mTextStyle);
                mLeaderStyle.OnStyleUpdated += new StyleUpdatedHandle(DimensionStyle_OnStyleUpdated);
                mLineStyle.OnStyleUpdated += new StyleUpdatedHandle(DimensionStyle_OnStyleUpdated);
                mTextStyle.OnStyleUpdated += new StyleUpdatedHandle(DimensionStyle_OnStyleUpdated);
            }
        }

        /// <summary>
        /// Copies into the existing parts instead of replacing them, which keeps their event
        /// subscriptions, and also copies EventEnable. A source that is not a DimensionStyle is
        /// ignored.
        /// </summary>
        public override void CopyFrom(Style source)
        {
            var dimStyle = source as DimensionStyle;
            if (dimStyle != null)
            {
                LeadrStyle.CopyFrom(dimStyle.LeadrStyle);
                LineStyle.CopyFrom(dimStyle.LineStyle);
                TextStyle.CopyFrom(dimStyle.TextStyle);
                this.EventEnable = dimStyle.EventEnable;
            }
        }
    }
}
