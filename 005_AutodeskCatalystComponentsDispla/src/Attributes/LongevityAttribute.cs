using Autodesk.Catalyst.Components.Interfaces.Storage;
using System;
using Autodesk.Catalyst.Components.Interfaces.Types;

namespace Autodesk.Catalyst.Components.Display.Attributes
{
    using Common;
    using Renderer;

    /// <summary>
    /// Longevity determines the lifetime for which an object will be kept in
    /// the rendering system. An object can be persistent for the lifetime of 
    /// the associated space, the duration of an operation, or a single split.
    /// When an associated space is erased all related rendering data is
    /// removed. If the same instance of an object used across rank boundaries,
    /// the longevity is promoted to the highest of the instances (i.e., persistent).
    /// </summary>
    public class LongevityAttribute : Attribute
    {
        /// <summary>
        /// Explicit longevity
        /// </summary>
        private Durations mLongevity;

        /// <summary>
        /// Default constructor
        /// </summary>
        public LongevityAttribute()
        {
        }

        /// <summary>
        /// Load Constructor
        /// </summary>
        /// <param name="context">Storage Context</param>
        public LongevityAttribute(IRegisteredTypeActivationContext context) : base(context)
        {
        }

        /// <summary>
        /// Used to set the longevity on the fly.
        /// </summary>
        /// <param name="l">Longevity</param>
        public LongevityAttribute(Durations l)
        {
            // Without this constructor mLongevity keeps the enum's zero value, which is LongTerm,
            // the same as Default.
            mLongevity = l;
        }

        /// <summary>
        /// Live-time lengths
        /// </summary>
        public enum Durations : byte
        {
            /// <summary>
            /// Save and Load store these values as a single byte. Reordering or inserting members
            /// changes what existing saved data means on load.
            /// </summary>
            LongTerm,
            Dynamic,
            Immediate,
            /// <summary>
            /// Default is an alias for LongTerm, not a separate value, so comparisons against
            /// either name match the same objects.
            /// </summary>
            Default = LongTerm,
            Permanent = LongTerm,
            Temporary = Dynamic,
            SingleInvalidate = Immediate
        }

        /// <summary>
        /// Explicitly defined rendering longevity durations.
        /// </summary>
        public Durations Longevity
        {
            get { return mLongevity; }
        }

        /// <summary>
        /// The type of attribute
        /// </summary>
        public override AttributeTypes AttributeType
        {
            get { return AttributeTypes.Longevity; }
        }

        public override void Save(IStorageContext context)
        {
            context.CurrentStream.PushBase("Attribute");
            base.Save(context);
            context.CurrentStream.PopBase();
            // The base attribute data is written inside an "Attribute" base scope first. The
            // longevity byte follows after PopBase, and Load must read in this same order.
            context.CurrentStream.SaveByte("Longevity", (byte)mLongevity);
        }

        public override void Load(IStorageContext context)
        {
            context.CurrentStream.PushBase("Attribute");
            base.Load(context);
            context.CurrentStream.PopBase();

            byte longevity;
            context.CurrentStream.LoadByte("Longevity", out longevity);
            // The cast does not check the byte. A byte outside the declared members loads as an
            // unnamed Durations value.
            mLongevity = (Durations)longevity;
        }

        /// <summary>
        /// This Accept does nothing, so visitors never see a longevity attribute.
        /// DepthRangeAttribute, by contrast, calls visitor.Visit.
        /// </summary>
        public override void Accept(IAttributeVisitor visitor)
        {
        }
    }
}
