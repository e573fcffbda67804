using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Types;

namespace Autodesk.Catalyst.Components.Display.Attributes
{
    using Common;
    using Renderer;

    /// <summary>
    /// Determines how much of the z-buffer of a given render target that is
    /// available for this presentation.
    /// </summary>
    public class DepthRangeAttribute : Attribute
    {
        public DepthRangeAttribute()
        {

        }

        /// <summary>
        /// Load Constructor
        /// </summary>
        /// <param name="context">Storage Context</param>
        public DepthRangeAttribute(IRegisteredTypeActivationContext context) : base(context)
        {
        }

        /// <summary>
        /// The type of attribute
        /// </summary>
        public override AttributeTypes AttributeType
        {
            get { return AttributeTypes.DepthRange; }
        }

        public override void Save(IStorageContext context)
        {
            // Only the base attribute data is written. This attribute adds no fields of its own to
            // the stream.
            context.CurrentStream.PushBase("Attribute");
            base.Save(context);
            context.CurrentStream.PopBase();
        }

        public override void Load(IStorageContext context)
        {
            // Base data is loaded only for storage version 0. For any other version nothing is
            // read, and the base state stays as constructed.
            if (0 == context.CurrentObject.StorageObjectVersion)
            {
                context.CurrentStream.PushBase("Attribute");
                base.Load(context);
                context.CurrentStream.PopBase();
            }
        }

        public override void Accept(IAttributeVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
