using System;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Style;
using Autodesk.Catalyst.Components.Interfaces.Types;

namespace Autodesk.Catalyst.Components.Styles.Objects.CommonStyle
{
    /// <summary>
    /// A class that implements display styles related with the arrow objects.
    /// </summary>
    public class ArrowStyle : Style, IArrowStyle
    {
        #region fields

        /// <summary>
        /// The type of an arrow.
        /// </summary>
        private ArrowType mType;

        /// <summary>
        /// The size of an arrow.
        /// </summary>
        private ArrowSize mSize;

        #endregion

        #region constructor   

        /// <summary>
        /// Constructor provided by the serialization/deserialization support.
        /// </summary>
        /// <param name="provider">The metadata object provided by the 
        /// serialization/deserialization support</param>
        public ArrowStyle(IStorageProvider provider) : base(provider)
        {
            // These defaults are set only by the provider constructor. The activation constructor
            // leaves the enum fields at 0.
            mType = ArrowType.ClosedTriangle;
            mSize = ArrowSize.Middle;
        }

        /// <summary>
        /// Constructor provided by the registered type activation
        /// </summary>
        /// <param name="context">The context required by registered type activation.</param>
        public ArrowStyle(IRegisteredTypeActivationContext context) : base(context) { }   

        #endregion

        #region Properties

        /// <summary>
        /// Gets the size of the arrow in pixels
        /// </summary>
        /// <returns>float value of the size of the arrow in pixels</returns>
        public float GetPixelSize()
        {
            // The pixel size comes from the type and size together; see
            // LeaderLibrary.GetPixelSize.
            return LeaderLibrary.GetPixelSize(this);
        }

        /// <summary>
        /// Gets and sets the type of this arrow.
        /// </summary>
        public ArrowType ArrowType
        {
            get { return mType; }

            set
            {
                mType = value;
                Fire_StyleUpdated(new StyleUpdatedContext(this, StyleUpdatedFlag.kNone));
            }
        }

        /// <summary>
        /// Gets and sets the size of this arrow.
        /// </summary>
        public ArrowSize ArrowSize
        {
            get { return mSize; }

            set
            {
                mSize = value;
                Fire_StyleUpdated(new StyleUpdatedContext(this, StyleUpdatedFlag.kNone));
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
            ArrowStyle arrowStyle = source as ArrowStyle;
            if (arrowStyle != null)
            {
                // Both copies go through the setters, so each one raises an update before
                // EventEnable is copied.
                this.ArrowSize = arrowStyle.ArrowSize;
                this.ArrowType = arrowStyle.ArrowType;
                this.EventEnable = arrowStyle.EventEnable;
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

            context.CurrentStream.SaveInt16("mType", (Int16)mType);
            context.CurrentStream.SaveInt16("mSize", (Int16)mSize);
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
                // Unlike the fill and text styles, Load here uses the same "Style" scope that Save
                // writes.
                context.CurrentStream.PushBase("Style");
                base.Load(context);
                context.CurrentStream.PopBase();

                // A missing key leaves the enum at value 0.
                Int16 type = 0, size = 0;
                context.CurrentStream.LoadInt16("mType", out type);
                mType = (ArrowType)type;
                context.CurrentStream.LoadInt16("mSize", out size);
                mSize = (ArrowSize)size;
            }
        }

        #endregion
    }
}
