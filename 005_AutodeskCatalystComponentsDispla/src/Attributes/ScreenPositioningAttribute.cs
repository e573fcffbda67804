/*
 * Marks a node as screen-positioned and carries no data of its own. Save and Load store only the
 * base attribute fields inside an "Attribute" section. Its default dirty flags add ComponentBounds
 * and BoundsSubscribe to the node flags.
 */
namespace Autodesk.Catalyst.Components.Display.Attributes
{
    using Autodesk.Catalyst.Components.Display.Common;
    using Autodesk.Catalyst.Components.Interfaces.Storage;
    using Autodesk.Catalyst.Components.Interfaces.Types;
    using System;

    public class ScreenPositioningAttribute : Attribute
    {
        public ScreenPositioningAttribute()
        {
        }

        public ScreenPositioningAttribute(IRegisteredTypeActivationContext context) : base(context)
        {
        }

        public override void Accept(IAttributeVisitor visitor)
        {
        }

        public override Attribute.AttributeTypes AttributeType
        {
            get
            {
                return Attribute.AttributeTypes.ScreenPositioning;
            }
        }

        /// <summary>
        /// Combines NodeDirtyFlags with ComponentBounds and BoundsSubscribe, so this attribute
        /// reports bounds-related dirtiness along with the usual node flags.
        /// </summary>
        protected override DirtyFlags DefaultDirtyFlags
        {
            get
            {
                return ((NodeDirtyFlags | DirtyFlags.ComponentBounds) | DirtyFlags.BoundsSubscribe);
            }
        }

        public override void Load(IStorageContext context)
        {
            // Storage versions other than 0 read nothing.
            if (0L == context.CurrentObject.StorageObjectVersion)
            {
                context.CurrentStream.PushBase("Attribute");
                base.Load(context);
                context.CurrentStream.PopBase();
            }
        }

        public override void Save(IStorageContext context)
        {
            context.CurrentStream.PushBase("Attribute");
            base.Save(context);
            context.CurrentStream.PopBase();
        }
    }
}
