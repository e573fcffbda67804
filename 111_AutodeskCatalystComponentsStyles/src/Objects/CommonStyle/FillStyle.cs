using System.Drawing;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Style;
using Autodesk.Catalyst.Components.Interfaces.Types;

namespace Autodesk.Catalyst.Components.Styles.Objects.CommonStyle
{
    /// <summary>
    /// A class that implements display styles related with the fill. For example: the fill color.
    /// </summary>
    public class FillStyle : Style, IFillStyle
    {
        #region fields

        /// <summary>
        /// Indicates the fill color.
        /// </summary>
        private Color mColor;

        #endregion fields

        #region constructor

        /// <summary>
        /// Constructor provided by the serialization/deserialization support.
        /// </summary>
        /// <param name="provider">The metadata object provided by the 
        /// serialization/deserialization support.</param>
        public FillStyle(IStorageProvider provider)
            : base(provider)
        {
            // Only the provider constructor defaults the colour to black. A style built through
            // the registered-type factory starts with the default Color value until it is loaded
            // or set.
            mColor = Color.Black;
        }

        /// <summary>
        /// Constructor provided by the registered type activation
        /// </summary>
        /// <param name="context">The context required by registered type activation.</param>
        public FillStyle(IRegisteredTypeActivationContext context)
            : base(context)
        {
        }

        #endregion constructor

        #region Properties

        /// <summary>
        /// Gets or sets the fill color.
        /// </summary>
        public Color FillColor
        {
            get
            {
                return mColor;
            }
            set
            {
                mColor = value;
                // Every assignment raises an update, even when the colour is unchanged. The flag
                // is kNone because no specific fill flag is used.
                Fire_StyleUpdated(new StyleUpdatedContext(this, StyleUpdatedFlag.kNone));
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Method to serialize the state to a receiver specified as a parameter
        /// </summary>
        /// <param name="context">Parameter specifying StorageContext that 
        /// specifies the object tree manager and a wrapper for the receiver</param>
        public override void Save(IStorageContext context)
        {
            // The base fields are saved under a "Style" scope, and Load opens the same scope.
            context.CurrentStream.PushBase("Style");
            base.Save(context);
            context.CurrentStream.PopBase();

            context.CurrentStream.SaveColor("mColor", mColor);
        }

        /// <summary>
        /// Method to serialize the state to a receiver specified as a parameter
        /// </summary>
        /// <param name="context">Parameter specifying StorageContext that 
        /// specifies the object tree manager and a wrapper for the receiver</param>
        public override void Load(IStorageContext context)
        {
            ulong currentVersion = context.CurrentObject.StorageObjectVersion;
            // Only storage version 0 is read. Other versions leave the style untouched.
            if (/*kInitialVersion*/0x00 == currentVersion)
            {
                context.CurrentStream.PushBase("Style");
                base.Load(context);
                context.CurrentStream.PopBase();

                context.CurrentStream.LoadColor("mColor", out mColor);
            }
        }

        /// <summary>
        /// Method to Copy an object of same type.
        /// </summary>
        /// <param name="source">The source object to copy from.</param>
        public override void CopyFrom(Style source)
        {
            FillStyle fillStyle = source as FillStyle;
            // A source that is not a FillStyle, including null, is ignored without error.
            if (fillStyle != null)
            {
                // The colour is copied through the property, so this can raise an update event
                // before EventEnable is copied from the source.
                FillColor = fillStyle.FillColor;
                EventEnable = fillStyle.EventEnable;
            }
        }

        #endregion Methods
    }
}
