using System;
using System.Drawing;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Types;

namespace Autodesk.Catalyst.Components.Styles.Objects.RenderingStyles
{
    /// <summary>
    /// A class that implements display styles related with the attributes for color blending style.
    /// </summary>
    public class ColorBlend : StorageObject
    {
        #region fields

        /// <summary>
        /// The color attribute
        /// </summary>
        private System.Drawing.Color mColor = System.Drawing.Color.Empty;

        /// <summary>
        /// The factor of blending.
        /// </summary>
        private Single mFactor;

        #endregion

        #region constructor

        /// <summary>
        /// Constructor provided by the serialization/deserialization support.
        /// </summary>
        /// <param name="provider">The metadata object provided by the serialization/deserialization support</param>
        public ColorBlend(IStorageProvider provider) : base(provider) { }

        /// <summary>
        /// Constructor provided by the registered type activation
        /// </summary>
        /// <param name="context">The context required by registered type activation.</param>
        public ColorBlend(IRegisteredTypeActivationContext context) : base(context) { }

        #endregion

        #region Properties

        /// <summary>
        /// Gets and sets the color attribute
        /// </summary>
        public System.Drawing.Color Color
        {
            get { return mColor; }

            set { mColor = value; }
        }

        /// <summary>
        /// Gets and sets the factor of blending, the range of which is from 0 to 1.
        /// </summary>
        public Single Factor
        {
            // Nothing clamps the factor to the 0 to 1 range; whatever is set is stored and saved
            // as is.
            get { return mFactor; }

            set { mFactor = value; }
        }

        #endregion

        #region Serialize

        /// <summary>
        /// Save the object to an output stream.
        /// </summary>
        /// <param name="context">An object of type IStorageContext containing the stream
        /// to which the object will be saved and relevant meta data for saving.</param>
        public override void Save(IStorageContext context)
        {
            // Save writes Color then Factor under those key names; Load reads the same keys, so a
            // rename here must be matched there or older files stop loading.
            context.CurrentStream.SaveColor("Color", mColor);
            context.CurrentStream.SaveFloat("Factor", mFactor);
        }

        /// <summary>
        /// Load the object from an input stream.
        /// </summary>
        /// <param name="context">The meta data object to read the serialization id from.</param>
        public override void Load(IStorageContext context)
        {
            ulong currentVersion = context.CurrentObject.StorageObjectVersion;
            // Only storage version 0 is read. Any other version leaves the colour and factor at
            // their defaults without an error.
            if (/*kInitialVersion*/0x00 == currentVersion)
            {
                context.CurrentStream.LoadColor("Color", out mColor);
                context.CurrentStream.LoadFloat("Factor", out mFactor);
            }
        }

        #endregion
    }
}
